/*
 * Describes a bindable, selectable sale option of a given BelegTyp. Selected, Enabled and Visible
 * raise change notifications for the UI. Command hands this option to the owner-supplied
 * CommandAction and can run only while Enabled is true. Configure sets Enabled and the
 * payment-term options from a PaymentModes value.
 */
using System;
using MvvmCross.ViewModels;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.MultiplatformClasses;

namespace DortaRia.Core.ViewContracts.Data
{
    public class PrintSaleOption : MvxNotifyPropertyChanged
    {
        private bool _selected;
        private bool _enabled = true;
        private bool _visible = true;
        /// <summary>
        /// The owner sets this action. While it is null, the command does nothing when it runs.
        /// </summary>
        public Action<PrintSaleOption> CommandAction;

        public string Name { get; set; }

        public BelegTyp SaleOptionType { get; set; }

        public ZKonditionenOptions? PaymentTermOptions { get; set; }

        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
                RaisePropertyChanged();
            }
        }

        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
                RaisePropertyChanged();
                // IconStatus is derived from Enabled, so it is re-announced here so that bound
                // icons refresh. Changing SaleOptionType does not raise it.
                RaisePropertyChanged(nameof(IconStatus));
            }
        }

        public bool Visible 
        {
            get
            {
                return _visible;
            }
            set
            {
                _visible = value;
                RaisePropertyChanged();
            }
        }

        public class IconStatusInfo
        {
            public BelegTyp SaleOptionType { get; set; }
            public bool Enabled { get; set; }
        }

        /// <summary>
        /// Each read builds a new snapshot object, so it only reflects changes when bindings read
        /// it again.
        /// </summary>
        public IconStatusInfo IconStatus => new IconStatusInfo()
        {
            SaleOptionType = SaleOptionType,
            Enabled = Enabled,
        };

        /// <summary>
        /// A new command is created on each read. Its can-execute check reads Enabled at the time
        /// it is queried.
        /// </summary>
        public MvvmCross.Commands.IMvxCommand Command => new MvxCommandWithWaitDialog(() => CommandAction?.Invoke(this), () => Enabled);

        /// <summary>
        /// The first condition in kondis that the mode supports wins: Enabled becomes true, its
        /// options are taken, and the loop stops. For example, [A, B] with only B supported sets
        /// Enabled false for A and then true with B's options. If none match, Enabled ends false
        /// and PaymentTermOptions keeps its old value. An empty list changes nothing.
        /// </summary>
        public void Configure(PaymentModes mode, params ZKonditionenKondi[] kondis)
        {
            foreach (var kondi in kondis)
            {
                if (mode.HasKondi(kondi))
                {
                    Enabled = true;
                    PaymentTermOptions = mode.GetOptions(kondi);
                    break;
                }
                else
                {
                    Enabled = false;
                }
            }
        }


    }
}
