/*
 * Turns each command-line argument into a status flag set and prints it. It then runs the whole
 * set of MasterStatusHelper checks on that value, one line per check, so a value can be inspected
 * by hand.
 */
using System;
using Torrimex.Navsuite.Common;

// Prints, for each byte given in hex (such as 0x06), its flags and every MasterStatusHelper check.
foreach (string arg in args)
{
    // Base 16 accepts an optional 0x prefix. A non-hex argument throws FormatException and a value
    // above 0xFF throws OverflowException, either of which ends the run.
    MasterStatusFlags flags = (MasterStatusFlags)Convert.ToByte(arg, 16);
    Console.WriteLine(arg + ": " + flags);
    Console.WriteLine("  IsOnline: " + MasterStatusHelper.IsOnline(flags));
    Console.WriteLine("  IsOffline: " + MasterStatusHelper.IsOffline(flags));
    Console.WriteLine("  IsMasterStatusIndeterminate: " + MasterStatusHelper.IsMasterStatusIndeterminate(flags));
    Console.WriteLine("  IsSingleMaster: " + MasterStatusHelper.IsSingleMaster(flags));
    Console.WriteLine("  IsMasterUnvailable: " + MasterStatusHelper.IsMasterUnvailable(flags));
    Console.WriteLine("  IsMasterSelectionRequired: " + MasterStatusHelper.IsMasterSelectionRequired(flags));
    Console.WriteLine("  IsMasterSelectionRequestedByThisNode: " + MasterStatusHelper.IsMasterSelectionRequestedByThisNode(flags));
    Console.WriteLine("  IsMasterSelectionRequestedByAnyNode: " + MasterStatusHelper.IsMasterSelectionRequestedByAnyNode(flags));
    Console.WriteLine("  IsSoftwareTooOld: " + MasterStatusHelper.IsSoftwareTooOld(flags));
    Console.WriteLine("  IsSoftwareTooNew: " + MasterStatusHelper.IsSoftwareTooNew(flags));
}
