using System.Runtime.InteropServices; 

namespace ReplayClasses
{
	/// <summary>
	/// Summary description for CMAPI_Handler.
	/// </summary>
    internal class CMAPI_Handler
	{
		/// <summary>
		/// The entry point is a decorated C++ export name, so it must match the native DLL build
		/// exactly. The export is cdecl.
		/// </summary>
		[ DllImport("MAPI_Handler.dll", EntryPoint = "?Create@@YAHPAD@Z", CallingConvention = CallingConvention.Cdecl ) ]
			public static extern int Create(   string pszAttachmentRoot ) ;
        
		public int Send( string pszAttachmentRoot )
		{
			return ( Create( pszAttachmentRoot ) ) ;
		}
	}
}
