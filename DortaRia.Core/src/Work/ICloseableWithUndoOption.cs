/*
 * Exposes a flag for a pending close and a command that undoes it.
 */
using MvvmCross.Commands;
using System;

namespace DortaRia.Core.Work
{
    public interface ICloseableWithUndoOption
    {
        Boolean ClosePending { get; }

        IMvxCommand UndoCloseCommand { get; }
    }
}
