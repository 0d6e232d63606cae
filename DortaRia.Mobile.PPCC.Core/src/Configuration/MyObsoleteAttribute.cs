/*
 * Attribute that only stores the message string given to its constructor.
 */
using System;

namespace DortaRia.Mobile.Ppcc.Core.Configuration
{
  public class MyObsoleteAttribute : Attribute
  {
    public MyObsoleteAttribute(string message)
    {
      this.Message = message;
    }

    public string Message { get; }
  }
}
