/*
 * Runs a JavaScript string and reports a Boolean outcome through a callback.
 */
using System;

namespace DortaRia.Core.ViewContracts.Utils
{
    public interface IJavaScriptEvaluator : IDisposable
    {
        void Evaluate(String javaScript, Action<Boolean> resultCallback);
    }
}
