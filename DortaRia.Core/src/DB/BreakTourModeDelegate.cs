/*
 * A parameterless bool callback, registered and removed through the tour-break methods of
 * IDataSender.
 */
namespace DortaRia.Core.DB;

public delegate bool BreakTourModeDelegate();
