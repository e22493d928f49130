/*
 * Gives each Windows edition its own bit in a flags enum, so a set of editions fits in one int
 * mask.
 */
using System;

namespace Evritra.EvritraPatchUtility.Util.LocalMachine
{
	/// <summary>
	/// Windows edition
	/// </summary>
	[Flags]
	enum OS_Edition : int
	{
		WinXPStarter = 0x1,
		WinXPHome = 0x2,
		WinXPProfessional = 0x4,
		WinXPTabletPC = 0x8,
		WinXPMediaCenter = 0x10,
		WinVistaStarter = 0x20,
		WinVistaHomeBasic = 0x40,
		WinVistaHomePremium = 0x80,
		WinVistaBusiness = 0x100,
		WinVistaEnterprise = 0x200,
		WinVistaUltimate = 0x400,
		Win7Starter = 0x800,
		Win7HomeBasic = 0x1000,
		Win7HomePremium = 0x2000,
		Win7Professional = 0x4000,
		Win7Enterprise = 0x8000,
		Win7Ultimate = 0x10000,
		/// <summary>
		/// Windows 8 gets one bit, with no split by edition.
		/// </summary>
		Win8 = 0x20000
	}
}
