/*
 * Holds one cluster network's name, address, mask and state as public fields, and gives it value
 * equality. Equals and the == operator both compare all four fields, with strings compared by
 * content, so two separate instances holding the same values count as equal. != is the negation of
 * ==. ToString returns only the name, while ToInfoString builds a one-line summary of every field.
 */
using System;

namespace zennono
{
	class cluster_network
	{
		public String name;
		public String address;
		public String address_mask;
		public cluster_network_state state;

		
		public cluster_network()
		{
		}

		
		public cluster_network( String name, 
			                    String address,
			                    String address_mask,
						        cluster_network_state state )
		{
			this.name = name;
			this.address = address;
			this.address_mask = address_mask;
			this.state = state;

			return;
		}

		
		public override string ToString()
		{
			return name;
		}

		public string ToInfoString()
		{
			return "Name = " + this.name +
					   ", IP Address = " + this.address +
					   ", Address M = " + this.address_mask +
					   ", State = " + this.state.ToString();
		}

		
		public override bool Equals( object obj )
		{
			if( obj == null )
			{
				return false;
			}

			// Casting with "as" gives null for an object of another type, so comparing to a
			// different type returns false instead of throwing.
			cluster_network network = obj as cluster_network;

			// The cast to object makes this a reference null check rather than a call into the
			// overloaded == below.
			if ( ( System.Object ) network == null )
				return false;

			bool b = false;

			if ( this.name == network.name &&
				 this.address == network.address &&
				 this.address_mask == network.address_mask && 
				 this.state == network.state )
			{
				b = true;
			}

			return b;
		}

		public static bool operator == ( cluster_network networkA,
										 cluster_network networkB )
		{
			// This covers two nulls and the same instance, so two nulls are equal.
			if ( Object.ReferenceEquals( networkA, networkB ) )
				return true;

			// Casting to object stops these null checks from recursing into this operator.
			if ( ( (object) networkA == null ) || ( (object) networkB == null ) )
				return false;

			bool b = false;

			if ( networkA.name == networkB.name &&
				 networkA.address == networkB.address &&
				 networkA.address_mask == networkB.address_mask && 
				 networkA.state == networkB.state )
			{
				b = true;
			}

			return b;
		}

		          
		public static bool operator != ( cluster_network networkA,
   									     cluster_network networkB )
		{
			return !( networkA == networkB );
		}


		public override int GetHashCode()
		{
			// Equal objects have equal names, so the name alone gives them equal hash codes.
			return ( this.name == null ) ? 0 : this.name.GetHashCode();
		}
	}
}
