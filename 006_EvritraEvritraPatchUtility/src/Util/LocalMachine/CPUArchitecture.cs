/*
 * Processor kinds as bit flags, so X86|X64 gives 3.
 */
using System;

namespace Evritra.EvritraPatchUtility.Util.LocalMachine
{
    [Flags]
    enum CPUArchitecture
        {
            X86 = 1,
            X64 = 2,
            IA64 = 4
        }
}
