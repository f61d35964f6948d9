// Stands in for the COM component EnhancedCOMTools.IMEHelper, which this machine does not have.
using System;

namespace EnhancedCOMTools
{
	public class IMEHelper
	{
		/// <summary>
		/// The name of the active input method, read from the environment variable IME_NAME; null
		/// when it is unset.
		/// </summary>
		public string GetIMEName()
		{
			return Environment.GetEnvironmentVariable("IME_NAME");
		}
	}
}
