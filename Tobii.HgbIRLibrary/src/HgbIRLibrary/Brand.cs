/*
 * Stores a brand's name, device type and remote-control indexes, checked once in the constructor;
 * private setters stop later reassignment.
 */
using System;
using System.Collections.Generic;

namespace Tobii.HgbIRLibrary
{
	
	public class Brand : IBrand
	{

		#region Constructors
		public Brand(string name, List<int> remoteControlIndexes, DeviceType deviceType)
		{
			if (name == null ||
			    remoteControlIndexes == null)
			{
				throw new ArgumentNullException();
			}

			// An empty list is rejected, so every Brand has at least one index.
			if (remoteControlIndexes.Count == 0)
			{
				throw new ArgumentException();
			}

			this.Name = name;
			this.DeviceType = deviceType;
			// The caller's list is stored as given, without copying.
			this.RemoteControlIndexes = remoteControlIndexes;
		}
		
		#endregion Constructors
		
		#region Brand Members
		public string Name
		{
			get; private set;
		}
		public IList<int> RemoteControlIndexes
		{
			get; private set;
		}
		public DeviceType DeviceType 
		{
			get; private set;
		}
		
		#endregion Brand Members
	}
}
