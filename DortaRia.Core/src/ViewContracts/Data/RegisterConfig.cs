/*
 * Keeps the connection and workflow state of one register shown in the UI, with RegisterId as the
 * serialized key to that register. The SetMeasurementSystem object, the connection flag and the
 * workflow state are excluded from both binary and JSON serialization. After deserialization,
 * Register is therefore looked up again by RegisterId in the configured measurement system list on
 * its first read. Every change notification is raised through UI.RunOnUiThread.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Dortaria.TextMessage;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Messsystem;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using static DortaRia.Mobile.Ppcc.Core.Configuration.Settings;

namespace DortaRia.Core.ViewContracts.Data
{
    [Serializable]
    public class RegisterConfig : INotifyPropertyChanged
    {
        [NonSerialized]
        private SetMeasurementSystem _register;
        [NonSerialized]
        private bool _isConnected;
        [NonSerialized]
        private RegisterWorkflowState _workflowState;

        public int RegisterId { get; set; }

        private RegisterConfig()
        {
        }

        public RegisterConfig(SetMeasurementSystem register)
        {
            RegisterId = register.Id;
            _register = register;
        }

        [JsonIgnore]
        public SetMeasurementSystem Register {
            get {
                // The lookup runs only while the cached field is null. A missing id is logged and
                // null is returned, so the next read searches the list again.
                if (_register == null)
                {
                    _register = Config.Settings.MeasurementSystemList.List.FirstOrDefault(y => y.Id == RegisterId);
                    if (_register == null)
                    {
                        Log.Error(
                            $"{nameof(RegisterInventoryConfig)}.{nameof(RegisterInventoryConfig.Register)}: Register id {RegisterId} does not exist in MeasurementSystemList!");
                    }
                }

                return _register;
            }
            set => _register = value;
        }

        [JsonIgnore]
        public bool IsConnected
        {
            get => _isConnected;
            set
            {
                // Unchanged values are skipped, so neither name is raised without a change.
                // ConnectionString is raised along with IsConnected because its text depends on
                // the flag.
                if (_isConnected == value) return;

                _isConnected = value;
                OnPropertyChanged(nameof(IsConnected));
                OnPropertyChanged(nameof(ConnectionString));
            }
        }

        /// <summary>
        /// Serialized JSON contains only the text; it is recomputed from IsConnected, which itself
        /// is not serialized.
        /// </summary>
        public string ConnectionString => IsConnected
            ? TextMsgNg.Register_ConnectionState_Connected
            : TextMsgNg.Register_ConnectionState_Disconnected;

        [JsonIgnore]
        public RegisterWorkflowState WorkflowState
        {
            get => _workflowState;
            set
            {
                // Unlike IsConnected, this raises a change on every assignment, even when the
                // value is unchanged.
                _workflowState = value;
                OnPropertyChanged();
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            UI.RunOnUiThread(() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)));
        }
    }
}
