/*
 * View model for adding equipment: a product with editable info fields, a flag for whether a
 * product is defined, an add command, and refresh and cancel calls.
 */
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Utils;

namespace DortaRia.Core.ViewContracts
{
    public interface IAddNewEquipmentViewModel : IViewModel, IPlayButtonLayout
    {
        ProductOrder Product { get; }
        EditableDataFieldList EquipmentInfoFields { get; }
        bool IsProductDefined { get; }
        IMvxCommand AddProductCommand { get; }
        void Refresh();
        void Cancel();
    }
}
