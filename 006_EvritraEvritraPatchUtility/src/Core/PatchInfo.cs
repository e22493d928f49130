using System;
using Evritra.EvritraPatchUtility.Util;
using Evritra.EvritraPatchUtility.Util.Logging;

namespace Evritra.EvritraPatchUtility.Core
{
    /// <summary>
    /// Holds one patch or update selected from the manifest. Search reads Test, Platform,
    /// ApplicabilityCommand and CabFilePath, and the result form reads NeedReboot.
    /// </summary>
    internal class PatchInfo
    {
        /// <summary>
        /// Unset fields keep these defaults: empty text, size 0, release date "2010-1-1", no
        /// reboot, and not a test patch.
        /// </summary>
        private string description= "";
        private string cabFilePath= "";
        private long size=0;
        private string releaseDate= "2010-1-1";
        private bool needReboot=false;
        private bool test;
        /// <summary>
        /// When this is null, Search skips the platform check, so the patch applies to every
        /// machine.
        /// </summary>
        private string[] platform;
        /// <summary>
        /// When this is null, Search skips the applicability step.
        /// </summary>
        private Command applicabilityCommand;
        private Command installCommand;
        private SeverityLevelEnum severity;
        private string longtime= "";
        private bool custommode=false;
        private RebootTypeForCustomModeEnum reboottype;

        /// <summary>
        /// Description about this patch
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Cabinet file location on server
        /// </summary>
        public string CabFilePath
        {
            get
            {
                return this.cabFilePath;
            }
            set
            {
                this.cabFilePath = value;
            }
        }

        /// <summary>
        /// Cabinet file size
        /// </summary>
        public long Size
        {
            get
            {
                return this.size;
            }
            set
            {
                this.size = value;
            }
        }

        /// <summary>
        /// Cabinet file release date, format like "2009-1-1".
        /// </summary>
        public string ReleaseDate
        {
            get
            {
                return this.releaseDate;
            }
            set
            {
                this.releaseDate = value;
            }
        }

        /// <summary>
        /// True if this patch need reboot machine, otherwise False
        /// </summary>
        public bool NeedReboot
        {
            get
            {
                return this.needReboot;
            }
            set
            {
                this.needReboot = value;
            }
        }

        /// <summary>
        /// True if this patch is a test patch, otherwise False (active patch) .
        /// Test patch can only be downloaded in Test mode and Active patch can be downloaded in both Test mode & Active mode.
        /// </summary>
        public bool Test
        {
            get
            {
                return this.test;
            }
            set
            {
                this.test = value;
            }
        }

        /// <summary>
        /// Store supported machine types for a patch, e.g. "6167":["TUV158US","TUV158JP","TUV158US/CTO","TUV158JP/CTO"] 
        /// </summary>
        public string[] Platform
        {
            get
            {
                return this.platform;
            }
            set
            {
                this.platform = value;
            }
        }


        /// <summary>
        /// Command that test whether user invoked GARTENIA found the correct patch.
        /// </summary>
        public Command ApplicabilityCommand
        {
            get
            {
                return this.applicabilityCommand;
            }
            set
            {
                this.applicabilityCommand = value;
            }
        }

        /// <summary>
        /// Command that istall the patch to update svstem.
        /// </summary>
        public Command InstallCommand
        {
            get
            {
                return this.installCommand;
            }
            set
            {
                this.installCommand = value;
            }
        }

        /// <summary>
        /// Severity only for Update mode (Critical or Recommended)
        /// </summary>
        public SeverityLevelEnum Severity
        {
            get
            {
                return this.severity;
            }
            set
            {
                this.severity = value;
            }
        }

        /// <summary>
        /// FileSize only for Update mode. For some small SSU Update .CAB software release,
        /// this is filesize equalling to zero. Might need use LongTime to show users in the future.  
        /// </summary>
        public string LongTime
        {
            get
            {
                return this.longtime;
            }
            set
            {
                this.longtime = value;
            }
        }

        /// <summary>
        /// CustomMode independs on NeedReboot.
        /// </summary>
        public bool CustomMode
        {
            get
            {
                return this.custommode;
            }
            set
            {
                this.custommode = value;
            }
        }

        /// <summary>
        /// Reboot Type for Custom Mode
        /// </summary>
        public RebootTypeForCustomModeEnum RebootType
        {
            get
            {
                return this.reboottype;
            }
            set
            {
                this.reboottype = value;
            }
        }

    }
}
