#region Using Directives

using System;
using System.Diagnostics;
using System.Windows.Forms;

using System.Text;

#endregion

namespace SlateDesktop
{
	class Program
	{
		#region Public Static Methods

		[STAThread]
		static void Main(string[] args)
		{
			try
			{
                const string HydraProtocol = "slatedesktop:";

                if (!((args.Length > 0) && (args[0].StartsWith(HydraProtocol, StringComparison.CurrentCultureIgnoreCase))))
                    throw new Exception("This application is intended to be launched as a protocol handler only.");

                // Text after the prefix must be Base64 of an ASCII address; malformed input throws
                // and is reported below.
                var address = Encoding.ASCII.GetString(Convert.FromBase64String(args[0].Substring(HydraProtocol.Length)));

                Uri target;
                // Address is appended unquoted to the rundll32 command line, so whitespace or
                // quotes would split or alter its arguments; only absolute http/https is passed.
                if (!Uri.TryCreate(address, UriKind.Absolute, out target)
                    || (target.Scheme != Uri.UriSchemeHttp && target.Scheme != Uri.UriSchemeHttps)
                    || address.IndexOfAny(new[] { ' ', '\t', '\r', '\n', '"' }) >= 0)
                    throw new Exception("The application address is not valid.");

                Process.Start("rundll32.exe", "dfshim.dll,ShOpenVerbApplication " + address);
			}
			catch (Exception ex)
			{
				// Every failure, including decoding errors, ends in a message box.
				MessageBox.Show(ex.Message, "Sylarex Slate Desktop");
			}
		}

		#endregion
	}
}
