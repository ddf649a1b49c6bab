using System;
using System.Security.Policy;
using System.Reflection;
using System.Security;

namespace Lormevik.Generation.Common
{
	/// <summary>
	/// A class to dynamically create the application domain and implement proper security needed to do dynamic code execution
	/// </summary>
	public sealed class DynAppDomain : IDisposable
	{
		private System.AppDomain domain;

		/// <summary>
		/// Initializes a new instance of the <see cref="DynAppDomain" /> class.
		/// </summary>
		public DynAppDomain()
		{
			Evidence evidence = System.AppDomain.CurrentDomain.Evidence;
			// Copies the current domain's evidence so the additions below go into the new
			// collection, not the host domain's.
			Evidence e = new Evidence(evidence);
			e.AddAssembly(Assembly.GetExecutingAssembly().FullName);
			e.AddHost(new Zone(SecurityZone.MyComputer));

			// create a new application domain with the same evidence as the current AppDomain
			domain = System.AppDomain.CreateDomain(Guid.NewGuid().ToString(), e, System.AppDomain.CurrentDomain.SetupInformation);
		}

		/// <summary>
		/// Gets the AppDomain.
		/// </summary>
		public AppDomain Domain
		{
			get 
			{ 
				return domain; 
			}
		}

		#region IDisposable Members

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			if (domain != null)
			{
				System.AppDomain.Unload(domain);
				// Clearing the field makes a second Dispose a no-op; Domain returns null
				// afterwards.
				domain = null;
			}
		}

		#endregion
	}
}
