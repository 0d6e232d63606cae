/*
 * Holds an item number, seal, serial and empty-item flag as a bindable, serializable, copyable
 * record. Each setter stores its value and then raises PropertyChanged with the property's name.
 * Clone builds a new instance through those same setters.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DortaRia.Core.ViewContracts.Data;
[Serializable]
public class ArticleItemInfo : INotifyPropertyChanged, ICloneable
{
    private string _itemNumber;
    private bool _isForEmptyItem;
    private string _seal;
    private string _serial;

    public string ItemNumber
    {
        get => _itemNumber;
        set
        {
            _itemNumber = value;
            this.OnPropertyChanged("ItemNumber");
        }
    }

    public bool IsForEmptyItem
    {
        get => _isForEmptyItem;
        set
        {
            _isForEmptyItem = value;
            this.OnPropertyChanged("IsForEmptyItem");
        }
    }

    public string Seal
    {
        get => _seal;
        set
        {
            _seal = value;
            this.OnPropertyChanged("Seal");
        }
    }

    public string Serial
    {
        get => _serial;
        set
        {
            _serial = value;
            this.OnPropertyChanged("Serial");
        }
    }

    /// <summary>
    /// The event's backing field is excluded from serialization, so subscribers are not serialized
    /// along with the data.
    /// </summary>
    [field: NonSerialized]
    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
        PropertyChanged?.Invoke((object)this, new PropertyChangedEventArgs(propertyName));

    /// <summary>
    /// Copies the four values into a fresh instance. The copy starts with no PropertyChanged
    /// subscribers, and its strings are shared references, which strings' immutability makes
    /// harmless.
    /// </summary>
    public object Clone()
    {
        return (object) new ArticleItemInfo()
        {
            ItemNumber = this.ItemNumber,
            IsForEmptyItem = this.IsForEmptyItem,
            Seal = this.Seal,
            Serial = this.Serial
        };
    }
}
