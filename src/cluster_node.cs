/*
 * Describes one cluster node: its name and state, the IP addresses it has with one selected, and
 * flags for the installed agent and plug-ins. Every constructor copies the given IP list into the
 * node's own list, so later changes to the caller's list do not reach the node. Equals and ==
 * compare the name, state, selected_ip and the four install flags, but not ip_addresses_list or
 * overwrite_ip. Two nodes that differ only in their IP lists are therefore equal.
 */
using System;
using System.Collections.Generic;

namespace zennono
{
	class cluster_node
	{
		public string name = String.Empty;
		public cluster_node_state state = cluster_node_state.Unknown;
		/// <summary>
		/// Each instance gets its own list, which the constructors fill with AddRange.
		/// </summary>
		public List<string> ip_addresses_list = new List<string>();
		public string selected_ip = String.Empty;
		public bool overwrite_ip = false;
		public bool is_agent_installed = false;
		public bool is_windows_base_installed = false;
		public bool is_hyperv_plugin_installed = false;
		public bool is_dag_plugin_installed = false;

		
		public cluster_node()
		{
		}

		
		public cluster_node( string name,
							 cluster_node_state state,
							 List <string> ip_addresses_list,
							 bool is_agent_installed )
		{
			this.name = name;
			this.state = state;
			// AddRange copies the elements into this node's list and throws ArgumentNullException
			// if the list passed in is null.
			this.ip_addresses_list.AddRange( ip_addresses_list );
			this.is_agent_installed = is_agent_installed;

			return;
		}

		
		/// <summary>
		/// The single is_plugin_installed value sets both the Hyper-V and DAG flags, while
		/// is_windows_base_installed keeps its default of false.
		/// </summary>
		public cluster_node( string name,
							 cluster_node_state state,
							 List <string> ip_addresses_list,
							 string selected_ip,
							 bool is_agent_installed,
							 bool is_plugin_installed,
							 bool overwrite_ip )
		{
			this.name = name;
			this.state = state;
			this.ip_addresses_list.AddRange( ip_addresses_list );
			this.selected_ip = selected_ip;
			this.overwrite_ip = overwrite_ip;
			this.is_agent_installed = is_agent_installed;
			this.is_hyperv_plugin_installed = is_plugin_installed;
			this.is_dag_plugin_installed = is_plugin_installed;

			return;
		}

		
		/// <summary>
		/// Builds a fresh list holding the same strings, so the copy and rhs do not share a list. A
		/// null rhs throws when its first field is read.
		/// </summary>
		public cluster_node( cluster_node rhs )
		{
			this.name = rhs.name;
			this.state = rhs.state;
			this.ip_addresses_list.AddRange( rhs.ip_addresses_list );
			this.selected_ip = rhs.selected_ip;
			this.overwrite_ip = rhs.overwrite_ip;
			this.is_agent_installed = rhs.is_agent_installed;
			this.is_windows_base_installed = rhs.is_windows_base_installed;
			this.is_hyperv_plugin_installed = rhs.is_hyperv_plugin_installed;
			this.is_dag_plugin_installed = rhs.is_dag_plugin_installed;
			
			return;
		}

		
		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// The summary leaves out the IP list, overwrite_ip and the Windows base flag.
		/// </summary>
		public string ToInfoString()
		{
			return "Name = " + this.name +
					   ", State = " + this.state.ToString() +
					   ", Active IP = " + this.selected_ip +
					   ", Is agent installed = " + this.is_agent_installed.ToString() +
					   ", Is Hyper-V Plug-In installed = " + this.is_hyperv_plugin_installed.ToString() +
					   ", Is Exchange DAG Plug-In installed = " + this.is_dag_plugin_installed.ToString();
		}

		
		public override bool Equals( object obj )
		{
			if ( obj == null )
			{
				return false;
			}

			// Casting with "as" gives null for a non-node object, so comparing to a different type
			// returns false.
			cluster_node node = obj as cluster_node;

			// The cast to object keeps this a reference null check instead of calling the
			// overloaded ==.
			if ((System.Object)node == null)
				return false;

			bool b = false;

			if ( this.name == node.name &&
				 this.state == node.state &&
				 this.selected_ip == node.selected_ip &&
				 this.is_agent_installed == node.is_agent_installed &&
				 this.is_windows_base_installed == node.is_windows_base_installed &&
				 this.is_hyperv_plugin_installed == node.is_hyperv_plugin_installed &&
				 this.is_dag_plugin_installed == node.is_dag_plugin_installed )
			{
				b = true;
			}

			return b;
		}

		public static bool operator == ( cluster_node nodeA,
										 cluster_node nodeB )
		{
			// This covers two nulls and the same instance, so two nulls are equal.
			if ( Object.ReferenceEquals( nodeA, nodeB ) )
				return true;

			// Casting to object stops these null checks from recursing into this operator.
			if ( ( (object)nodeA == null ) || ( (object)nodeB == null ) )
				return false;

			bool b = false;

			// These are the same fields Equals compares, so Equals and == agree.
			if ( nodeA.name == nodeB.name &&
				 nodeA.state == nodeB.state &&
				 nodeA.selected_ip == nodeB.selected_ip &&
				 nodeA.is_agent_installed == nodeB.is_agent_installed &&
				 nodeA.is_windows_base_installed == nodeB.is_windows_base_installed &&
				 nodeA.is_hyperv_plugin_installed == nodeB.is_hyperv_plugin_installed &&
				 nodeA.is_dag_plugin_installed == nodeB.is_dag_plugin_installed )
			{
				b = true;
			}

			return b;
		}

		          
		public static bool operator != ( cluster_node nodeA,
										 cluster_node nodeB )
		{
			return !( nodeA == nodeB );
		}


		public override int GetHashCode()
		{
			// Equal objects have equal names, so the name alone gives them equal hash codes.
			return ( this.name == null ) ? 0 : this.name.GetHashCode();
		}
	}
}
