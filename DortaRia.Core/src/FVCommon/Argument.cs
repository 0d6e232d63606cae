/*
 * Guard helper that throws ArgumentNullException, named after the given parameter, when the
 * argument is null.
 */
using System;

namespace DortaRia.Core.FVCommon
{
   public class Argument
   {
      public static void MustNotBeNull(Object argument, String argumentName)
      {
         if (argument == null)
            throw new ArgumentNullException(argumentName);
      }
   }
}
