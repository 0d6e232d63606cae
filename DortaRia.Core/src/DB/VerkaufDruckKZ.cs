/*
 * A byte flag: notPrinted is 0 and printed is 1.
 */
namespace DortaRia.Core.DB;
public enum VerkaufDruckKZ : byte
{
    notPrinted,
    printed
}
