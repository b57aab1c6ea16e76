using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace zennono
{
    /// <summary>
    /// A dotted IPv4 address in four fields. Text is "a.b.c.d", and a blank field stays empty
    /// between its dots ("192..."). A field takes digits only; a third digit or a dot moves on
    /// to the next field, and the arrow and backspace keys move across the dots.
    /// </summary>
    public class IPAddressControl : UserControl
    {
        #region Private data members

        private const int FieldCount = 4;

        private readonly TextBox[] fields = new TextBox[FieldCount];
        private readonly Label[] dots = new Label[FieldCount - 1];
        private readonly ToolTip toolTipFields = new ToolTip();

        private bool allowInternalTab = false;
        private bool autoHeight = true;
        private bool readOnly = false;
        private string toolTip = string.Empty;

        #endregion

        #region Constructors

        public IPAddressControl()
        {
            for (int index = 0; index < FieldCount; index++)
            {
                TextBox field = new TextBox();
                field.BorderStyle = BorderStyle.None;
                field.MaxLength = 3;
                field.TextAlign = HorizontalAlignment.Center;
                field.Tag = index;
                field.KeyPress += new KeyPressEventHandler(Field_KeyPress);
                field.KeyDown += new KeyEventHandler(Field_KeyDown);
                field.TextChanged += new EventHandler(Field_TextChanged);
                fields[index] = field;
                Controls.Add(field);

                if (index < FieldCount - 1)
                {
                    Label dot = new Label();
                    dot.Text = ".";
                    dot.TextAlign = ContentAlignment.BottomCenter;
                    dots[index] = dot;
                    Controls.Add(dot);
                }
            }
            AllowInternalTab = false;
            LayoutFields();
        }

        #endregion

        #region Public events and properties

        public event EventHandler<IPAddressChangedEventArgs> IPAddressChangedEvent;

        /// <summary>
        /// When true the Tab key also stops at each field; otherwise only at the first.
        /// </summary>
        public bool AllowInternalTab
        {
            get { return allowInternalTab; }
            set
            {
                allowInternalTab = value;
                for (int index = 1; index < FieldCount; index++)
                {
                    fields[index].TabStop = value;
                }
            }
        }

        /// <summary>
        /// When true the control's height follows the height of its fields.
        /// </summary>
        public bool AutoHeight
        {
            get { return autoHeight; }
            set
            {
                autoHeight = value;
                LayoutFields();
            }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                foreach (TextBox field in fields)
                {
                    field.ReadOnly = value;
                }
            }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set
            {
                toolTip = value;
                foreach (TextBox field in fields)
                {
                    toolTipFields.SetToolTip(field, value);
                }
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get
            {
                return string.Join(".", Array.ConvertAll(fields, field => field.Text));
            }
            set
            {
                string[] parts = (value ?? string.Empty).Split('.');
                for (int index = 0; index < FieldCount; index++)
                {
                    fields[index].Text = (index < parts.Length) ? parts[index].Trim() : string.Empty;
                }
            }
        }

        /// <summary>
        /// True when any of the four fields is empty.
        /// </summary>
        public bool AnyBlank
        {
            get { return Array.Exists(fields, field => field.Text.Length == 0); }
        }

        /// <summary>
        /// True when every field reads as zero (a blank field counts as zero).
        /// </summary>
        public bool AllZeros
        {
            get { return Array.TrueForAll(GetAddressBytes(), value => value == 0); }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The four fields as bytes; a blank field, or one out of range, gives 0.
        /// </summary>
        public byte[] GetAddressBytes()
        {
            byte[] bytes = new byte[FieldCount];
            for (int index = 0; index < FieldCount; index++)
            {
                byte.TryParse(fields[index].Text, out bytes[index]);
            }
            return bytes;
        }

        /// <summary>
        /// True when all four fields hold a number from 0 to 255.
        /// </summary>
        public bool IsIPValid()
        {
            byte value;
            return Array.TrueForAll(fields, field => byte.TryParse(field.Text, out value));
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Lays the fields out once the control has its final size, after any scaling of the page.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutFields();
        }

        #endregion

        #region Private methods

        private void LayoutFields()
        {
            if (fields[FieldCount - 1] == null)
            {
                return;
            }
            if (autoHeight)
            {
                Height = fields[0].PreferredHeight + (Height - ClientSize.Height);
            }
            // A dot takes the width of its glyph; the four fields share the rest.
            int dotWidth = TextRenderer.MeasureText(".", Font, Size.Empty, TextFormatFlags.NoPadding).Width;
            int fieldWidth = Math.Max(1, (ClientSize.Width - (FieldCount - 1) * dotWidth) / FieldCount);
            int left = 0;
            for (int index = 0; index < FieldCount; index++)
            {
                fields[index].SetBounds(left, Math.Max(0, (ClientSize.Height - fields[index].Height) / 2), fieldWidth, fields[index].Height);
                left += fieldWidth;
                if (index < FieldCount - 1)
                {
                    dots[index].SetBounds(left, 0, dotWidth, ClientSize.Height);
                    left += dotWidth;
                }
            }
        }

        /// <summary>
        /// Moves the focus one field in the given direction, placing the caret as the action says.
        /// </summary>
        private void MoveFocus(int fromIndex, Direction direction, Action action, Selection selection)
        {
            int index = fromIndex + ((direction == Direction.Forward) ? 1 : -1);
            if (index < 0 || index >= FieldCount)
            {
                return;
            }
            TextBox field = fields[index];
            field.Focus();
            if (action == Action.Trim && field.Text.Length > 0 && !readOnly)
            {
                field.Text = field.Text.Substring(0, field.Text.Length - 1);
            }
            if (selection == Selection.All)
            {
                field.SelectAll();
            }
            else
            {
                field.Select((action == Action.Home) ? 0 : field.Text.Length, 0);
            }
        }

        private void Field_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox field = (TextBox)sender;
            if (e.KeyChar == '.')
            {
                if (field.Text.Length > 0 && field.SelectionLength == 0)
                {
                    MoveFocus((int)field.Tag, Direction.Forward, Action.None, Selection.All);
                }
                e.Handled = true;
            }
            else if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void Field_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox field = (TextBox)sender;
            int index = (int)field.Tag;
            bool atStart = field.SelectionStart == 0 && field.SelectionLength == 0;
            bool atEnd = field.SelectionStart == field.Text.Length;
            if ((e.KeyCode == Keys.Left && atStart) || (e.KeyCode == Keys.Back && atStart))
            {
                MoveFocus(index, Direction.Reverse, (e.KeyCode == Keys.Back) ? Action.Trim : Action.End, Selection.None);
                e.SuppressKeyPress = e.KeyCode == Keys.Back && index > 0;
            }
            else if (e.KeyCode == Keys.Right && atEnd)
            {
                MoveFocus(index, Direction.Forward, Action.Home, Selection.None);
            }
        }

        private void Field_TextChanged(object sender, EventArgs e)
        {
            TextBox field = (TextBox)sender;
            TextChangedEventArgs args = new TextChangedEventArgs();
            args.QuadrantIndex = (int)field.Tag;
            args.Text = field.Text;
            OnFieldTextChanged(args);
        }

        /// <summary>
        /// A full field typed by the user moves on to the next one; every change raises
        /// IPAddressChangedEvent.
        /// </summary>
        private void OnFieldTextChanged(TextChangedEventArgs e)
        {
            if (e.Text.Length == fields[e.QuadrantIndex].MaxLength && fields[e.QuadrantIndex].Focused)
            {
                MoveFocus(e.QuadrantIndex, Direction.Forward, Action.None, Selection.All);
            }
            if (IPAddressChangedEvent != null)
            {
                IPAddressChangedEvent(this, new IPAddressChangedEventArgs());
            }
        }

        #endregion
    }
}
