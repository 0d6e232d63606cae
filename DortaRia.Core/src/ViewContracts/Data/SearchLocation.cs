/*
 * Represents a load or unload location in a search list, with address fields from AddressBase,
 * coordinates and a command to select it. It also acts as its own tour position icon config. A
 * location can be built empty and filled field by field, or copied from a TourPosition, whose
 * position type, color and image type it takes over. Selecting hands the location to
 * SelectLocationAction through a wait-dialog command.
 */
using System;
using System.Collections.ObjectModel;
using MvvmCross.Commands;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Utils;

namespace DortaRia.Core.ViewContracts.Data
{
    public class SearchLocation : AddressBase, ITourPositionIconConfig
    {
        public int Id { get; set; }
        public int Pos { get; set; }
        public string Number { get; set; }
        public TourPositionType LocationType { get; set; }
        public bool IsLoadlocation => LocationType == TourPositionType.Loading;
        public string Letter => Name1.Substring(0, 1).ToUpper();
        public Color Color { get; set; }
        public int ImageType { get; set; }

        TourPositionType ITourPositionIconConfig.PositionType => LocationType;
        /// <summary>
        /// Search hits always show as enabled and carry no product list in their icon.
        /// </summary>
        bool ITourPositionIconConfig.Enabled => true;
        ObservableCollection<Product> ITourPositionIconConfig.Products => null;

        public bool IsLastPosition => false;
        public ITourPositionIconConfig IconConfig => this;

        /// <summary>
        /// Name2 adds a second line only when it is non-empty; for example, "Main depot" and "Gate
        /// 2" give two lines.
        /// </summary>
        public string Name => string.IsNullOrEmpty(Name2) ? Name1 : $"{Name1}{Environment.NewLine}{Name2}";

        public string Name1 { get; set; }
        public string Name2 { get; set; }


        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public bool AlreadySelected { get; set; }

        public Action<SearchLocation> SelectLocationAction { get; set; }
        public Func<bool> ViewIsClosing { get; set; }


        /// <summary>
        /// SelectLocationAction is read when the command runs. ViewIsClosing is passed in when the
        /// command is built, on each read.
        /// </summary>
        public IMvxCommand SelectLocationCommand =>
            new MvxCommandWithWaitDialog(() => SelectLocationAction.Invoke(this), ViewIsClosing);

        public SearchLocation()
        {
        }

        public SearchLocation(TourPosition tp)
        {
            Id = tp.DataId;
            Pos = tp.DataPos;
            Color = tp.Color;
            Number = tp.LocationNumber;
            Name1 = tp.Name1;
            Name2 = tp.Name2;
            Adr = tp.Adr;
            CityZip = tp.CityZip;
            District = tp.District;
            ContactPhone = tp.ContactPhone;
            ContactPhone2 = tp.ContactPhone2;
            ContactPhoneMobile = tp.ContactPhoneMobile;
            Latitude = tp.Latitude;
            Longitude = tp.Longitude;
            // An image type of 0 from the tour position is replaced by 1, so copied locations
            // never keep 0. Any other value passes through unchanged.
            ImageType = tp.ImageType == 0 ? 1 : tp.ImageType;
            LocationType = tp.PositionType;
        }

        public override string ToString()
        {
            return $"{nameof(SearchLocation)}[Id={Id}, Pos={Pos}, Number={Number}, Name1={Name1}]";
        }
    }
}
