namespace zennono
{
	/// <summary>
	/// Numeric values mirror cluster_network_state; keep both enums aligned when editing.
	/// </summary>
	enum wmi_mscluster_network_state
	{
		StateUnknown = -1, //network state not available
		StateUnavailable = 0, //network is unavailable
		Down = 1, //network is down
		Partitioned = 2, //network is partitioned
		Up = 3 //network is up
	}
}
