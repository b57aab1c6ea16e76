namespace zennono
{
	/// <summary>
	/// Values match wmi_mscluster_node_state, with Up at zero rather than Unavailable as in the
	/// network enum.
	/// </summary>
	enum cluster_node_state
	{
		/// <summary>
		/// Cluster node state is not available
		/// </summary>
		Unknown = -1,
		/// <summary>
		/// Node is up
		/// </summary>
		Up = 0,
		/// <summary>
		/// Node is down
		/// </summary>
		Down = 1,
		/// <summary>
		/// Node is paused
		/// </summary>
		Paused = 2,
		/// <summary>
		/// Node is joining the cluster
		/// </summary>
		Joining = 3
	}
}
