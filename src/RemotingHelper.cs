using System;
using System.Collections.Generic;
using System.Configuration;

namespace Brarovo.Framework.Common
{
	public static class RemotingHelper
	{
		/// <summary>
		/// The objects registered for this program are listed by URL, separated by ';', in the
		/// appSettings key RemotingObjects. A proxy is returned for each one that answers now.
		/// </summary>
		public static IList<T> GetAllRegisteredObjects<T>()
		{
			var objects = new List<T>();
			var urls = ConfigurationManager.AppSettings["RemotingObjects"] ?? string.Empty;
			foreach (var url in urls.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				var proxy = (MarshalByRefObject)Activator.GetObject(typeof(T), url.Trim());
				try
				{
					proxy.GetLifetimeService();
					objects.Add((T)(object)proxy);
				}
				catch (Exception)
				{
					// The remote object does not answer: its host has stopped.
				}
			}
			return objects;
		}
	}
}
