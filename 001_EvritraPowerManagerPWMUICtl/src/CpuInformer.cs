/*
 * Holds a pointer to a native object and frees it with Module1.delete when disposed. Both Dispose
 * branches reach the same delete: true calls it directly, and false goes through ReleaseResources.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public class CpuInformer : IDisposable
	{
		private unsafe CIntelTurboBoost *m_pTurboBoost;

		public unsafe CpuInformer()
		{
		}

		/// <summary>
		/// Resources of Dispose
		/// </summary>
		private unsafe void ReleaseResources()
		{
			Module1.delete( m_pTurboBoost );
		}

		/// <summary>
		/// Resource Free
		/// </summary>
		protected virtual unsafe void Dispose( [MarshalAs( UnmanagedType.U1 )] bool p )
		{
			if( p )
			{
				Module1.delete( m_pTurboBoost );
			}
			else
			{
				ReleaseResources();
			}
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}
	}
}
