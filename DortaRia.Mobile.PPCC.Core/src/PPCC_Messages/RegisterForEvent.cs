/*
 * Command that names an event type by its full name, so that the type can be found again from the
 * string.
 */
using System;
using System.Reflection;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class RegisterForEvent : IPpccCmd
    {
        public string EventTypeName;
        public RegisterForEvent()
        { }
        public RegisterForEvent(Type eventType)
        {
            EventTypeName = eventType.FullName;
        }
        /// <summary>
        /// Looks the name up only in the executing assembly, so a type from another assembly gives
        /// null. A null name throws inside the try, is caught, and also gives null.
        /// </summary>
        public Type GetEventTypeOrNull()
        {
            try
            {
                return Assembly.GetExecutingAssembly().GetType(EventTypeName);
            }
            catch (Exception ) { }

            return null;
        }
    }
}
