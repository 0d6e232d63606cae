/*
 * Base for objects filled from a SQLReader that queue actions to run after filling. The action
 * list is excluded from serialization, so the property recreates it when it is null, for example
 * after deserialization. ExecuteAndClearFollowupActions runs the actions in the order they were
 * added and then empties the list.
 */
using System;
using System.Collections.Generic;
using DortaRia.Core.DB;

namespace DortaRia.Core.FVDB.SQL
{
    [Serializable]
    public abstract class SqlFillableWithFollowupActions : ISqlFillable
    {
        /// <inheritdoc />
        public abstract void FillData(SQLReader reader);

        [NonSerialized]
        private List<Action> _followupActions = new List<Action>();
        public List<Action> FollowupActions => _followupActions ?? (_followupActions = new List<Action>());

        public void ExecuteAndClearFollowupActions()
        {
            // If an action throws, the remaining actions do not run and the list is not cleared.
            FollowupActions.ForEach(a => a());
            FollowupActions.Clear();
        }
    }
}
