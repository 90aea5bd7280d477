using System;
using System.Reflection;

namespace Torrimex.Navsuite.Common
{
    /// <summary>
    /// Static tests over the MasterStatusFlags byte; each Is* check is true when its bit is set,
    /// whatever the other bits are.
    /// </summary>
    public class MasterStatusHelper
    {
        public static bool IsMasterStatusIndeterminate(MasterStatusFlags masterStatusFlags)
        {
            return ((masterStatusFlags & MasterStatusFlags.MasterStatusIndeterminate) != 0);
        }

        /// <summary>
        /// True only for exactly one master; the bit is clear for both zero and several masters, so
        /// its absence alone does not say which.
        /// </summary>
        public static bool IsSingleMaster(MasterStatusFlags masterStatusFlags)
        {
            return ((masterStatusFlags & MasterStatusFlags.SingleMaster) != 0);
        }

        public static bool IsMasterUnvailable(MasterStatusFlags masterStatusFlags)
        {
            return (masterStatusFlags & MasterStatusFlags.MasterUnavailable) != 0;
        }

        public static bool IsMasterSelectionRequired(MasterStatusFlags masterStatusFlags)
        {
            return (masterStatusFlags & MasterStatusFlags.MasterSelectionRequired) != 0;
        }

        public static bool IsMasterSelectionRequestedByThisNode(MasterStatusFlags masterStatusFlags)
        {
            return (masterStatusFlags & MasterStatusFlags.MasterSelectionRequestedByThisNode) != 0;
        }

        /// <summary>
        /// Can be set without MasterSelectionRequestedByThisNode when another node made the
        /// request.
        /// </summary>
        public static bool IsMasterSelectionRequestedByAnyNode(MasterStatusFlags masterStatusFlags)
        {   
            return (masterStatusFlags & MasterStatusFlags.MasterSelectionRequestedByAnyNode) != 0;
        }

        public static bool IsSoftwareTooOld(MasterStatusFlags masterStatusFlags)
        {
            return (masterStatusFlags & MasterStatusFlags.SoftwareIncompatibleOld) != 0;
        }

        public static bool IsSoftwareTooNew(MasterStatusFlags masterStatusFlags)
        {
            return (masterStatusFlags & MasterStatusFlags.SoftwareIncompatibleNew) != 0;
        }
        
        public static bool IsOnline(MasterStatusFlags masterStatusFlags)
        {
            // Online requires every problem bit clear and SingleMaster set; only 0x02 (alone)
            // gives true, e.g. 0x06 gives false because MasterUnavailable (0x04) counts against
            // it.
            MasterStatusFlags offlineStates = (masterStatusFlags & MasterStatusFlags.MasterStatusIndeterminate)
                                            | (masterStatusFlags & MasterStatusFlags.MasterUnavailable)
                                            | (masterStatusFlags & MasterStatusFlags.MasterSelectionRequired)
                                            | (masterStatusFlags & MasterStatusFlags.MasterSelectionRequestedByThisNode)
                                            | (masterStatusFlags & MasterStatusFlags.MasterSelectionRequestedByAnyNode)
                                            | (masterStatusFlags & MasterStatusFlags.SoftwareIncompatibleOld)
                                            | (masterStatusFlags & MasterStatusFlags.SoftwareIncompatibleNew);

            return ((offlineStates == 0) && (IsSingleMaster(masterStatusFlags)));
        }

        public static bool IsOffline(MasterStatusFlags masterStatusFlags)
        {
            // Unlike IsOnline, MasterUnavailable is left out of this mask, so an unreachable
            // single master can still be reported as offline rather than undetermined.
            MasterStatusFlags offlineStates = (masterStatusFlags & MasterStatusFlags.MasterStatusIndeterminate)
                                            | (masterStatusFlags & MasterStatusFlags.MasterSelectionRequired)
                                            | (masterStatusFlags & MasterStatusFlags.MasterSelectionRequestedByThisNode)
                                            | (masterStatusFlags & MasterStatusFlags.MasterSelectionRequestedByAnyNode)
                                            | (masterStatusFlags & MasterStatusFlags.SoftwareIncompatibleOld)
                                            | (masterStatusFlags & MasterStatusFlags.SoftwareIncompatibleNew);

            // Offline means no problem bit other than MasterUnavailable, plus either no single
            // master or an unreachable one: 0x00 and 0x06 give true, 0x02 gives false, and any
            // value with 0x01 or 0x08-0x80 set is neither online nor offline.
            return ((offlineStates == 0) && ((!IsSingleMaster(masterStatusFlags)) || IsMasterUnvailable(masterStatusFlags)));
        }
    }

    /// <summary>
    /// Each member is one distinct bit, so values combine with bitwise OR and all eight bits of the
    /// byte are in use; a new flag needs a wider underlying type.
    /// </summary>
    [System.Flags]
    [System.Reflection.Obfuscation(Feature = "renaming")]
    public enum MasterStatusFlags : byte
    {
        /// <summary>
        /// Indicates that the internal application can't determine if status flag settings are applicable.
        /// </summary>
        MasterStatusIndeterminate = 0x01,
        
        /// <summary>
        /// Indicates whether there is exactly one master data store.
        /// Bit is clear if there are zero or multiple master data stores.
        /// </summary>
        SingleMaster = 0x02,

        /// <summary>
        /// Master exists, but can't be connected to.
        /// Bit in question is true if there is a master and can't
        /// be connected to.
        /// </summary>
        MasterUnavailable = 0x04,

        /// <summary>
        /// Indicates that a master data store selection process is required.
        /// Set if master data store selection is required - in other words,
        /// there are multiple nodes in discovery mode.
        /// </summary>
        MasterSelectionRequired = 0x08,

        /// <summary>
        /// Indicates that the local node has requested a master node.
        /// </summary>
        MasterSelectionRequestedByThisNode = 0x10,

        /// <summary>
        /// Indicates that a master node has been requested (at least by one node)
        /// </summary>
        MasterSelectionRequestedByAnyNode = 0x20,

        /// <summary>
        /// Indicates that the local host application version is perceived as too old.
        /// This is to help clients determine if they ought to upgrade.
        /// </summary>
        SoftwareIncompatibleOld = 0x40,
        
        /// <summary>
        /// Indicates that the local host application version is perceived as too new.
        /// This is to help clients determine if they are using an older application.
        /// </summary>
        SoftwareIncompatibleNew = 0x80,
    }
}
