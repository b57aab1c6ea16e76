/*
 * Contract for types that return summary entries along with the indent and newline strings.
 */
namespace zennono {
    using System.Collections.Generic;
    
    public interface ISummarizable {
        string OptionIndent { get; }
        string NewLine { get; }
        IList<SummarizableEntry> GetSummaryInfo();
    }
}
