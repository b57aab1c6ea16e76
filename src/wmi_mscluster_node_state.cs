namespace zennono
{
	/// <summary>
	/// Numeric values mirror cluster_node_state; keep both enums aligned when editing.
	/// </summary>
	enum wmi_mscluster_node_state
	{
		StateUnknown = -1, // Node state unavailable
		Up = 0, // Node is up
		Down = 1, // Node is down
		Paused = 2, // Node is paused
		Joining = 3 // Node is joining the cluster
	}
}
