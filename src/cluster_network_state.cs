namespace zennono
{
	/// <summary>
	/// Values match wmi_mscluster_network_state one to one, so casting between them keeps meaning;
	/// Unknown is -1.
	/// </summary>
	enum cluster_network_state
	{
		/// <summary>
		/// Cluster network state is not available
		/// </summary>
		Unknown = -1,
		/// <summary>
		/// Network is unavailable
		/// </summary>
		Unavailable = 0,
		/// <summary>
		/// Network is down
		/// </summary>
		Down = 1,
		/// <summary>
		/// Network is partitioned
		/// </summary>
		Partitioned = 2,
		/// <summary>
		/// Network is up
		/// </summary>
		Up = 3
	}
}
