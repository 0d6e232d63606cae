/*
 * Lists a customer's stored photos, leaving out thumbnails, and pages through them with
 * wrap-around, exposing the current photo for data binding. The constructor and Refresh both
 * rebuild the list from the customer's image folder. Previous and Next move a shared index and
 * raise a CurrentImage change. The list, index and customer are serialized as JSON, while the
 * download flag and event handlers are not.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using MvvmCross.Commands;
using Newtonsoft.Json;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Work;

namespace DortaRia.Core.Utils.Images;

[Serializable]
public class CustomerImageManager : INotifyPropertyChanged
{
	[JsonProperty] private List<CustomerImage> _images;

	private bool _isDownloadingImages;

	/// <summary>
	/// Kept across reloads; LoadImages resets it to 0 only when it falls outside the new list.
	/// </summary>
	[JsonProperty] private int _currentImageIndex;

	[JsonProperty] private readonly Customer _customer;

	public CustomerImage CurrentImage
	{
		get
		{
			if (_images == null || !_images.Any())
				return null;

			return _images[_currentImageIndex];
		}
	}

	public bool IsDownloadingImages
	{
		get => _isDownloadingImages;
		set
		{
			_isDownloadingImages = value;
			RaisePropertyChanged(nameof(IsDownloadingImages));
		}
	}

	public int ImageCount => _images?.Count ?? 0;

	/// <summary>
	/// A new command is built on every get.
	/// </summary>
	public IMvxCommand PreviousImageCommand => new MvxCommand(PreviousImage);

	public IMvxCommand NextImageCommand => new MvxCommand(NextImage);

	private CustomerImageManager()
	{
	}

	public CustomerImageManager(Customer customer)
	{
		_customer = customer;
		LoadImages();
		// load first image
		NextImage(0);
	}

	/// <summary>
	/// Ignored while a download is flagged, as is NextImage.
	/// </summary>
	public void PreviousImage()
	{
		if (!_isDownloadingImages)
			NextImage(-1);
	}

	public void NextImage()
	{
		if (!_isDownloadingImages)
			NextImage(1);
	}

	public void UnloadFullImages()
	{
		if (_images == null)
			return;

		foreach (var image in _images)
			image.UnloadFullImage();
	}

	private void LoadImages(string preselectImagePath = null)
	{
		_images = [];

		try
		{
			var dir = CustomerImageStore.GetPathWithFolder(_customer);
			if (!Directory.Exists(dir))
				return;

			var unloadPoints = UI.Resolve<IWorkContext>().DB.UnloadPoint.GetAbladeDetails(_customer, false);
			// Files whose lowercased path contains the thumbnail suffix are skipped, and the rest
			// are ordered by path so each index maps to a stable order.
			foreach (var file in Directory.EnumerateFiles(dir)
				.Where(p => !p.ToLowerInvariant().Contains(ImageThumbnail.Suffix))
				.OrderBy(f => f))
				_images.Add(new CustomerImage(file, unloadPoints));

			if (preselectImagePath != null)
			{
				var idx = _images.FindIndex(c => c.FullImagePath == preselectImagePath);
				// An unknown path leaves the previous index in place.
				if (idx != -1)
					_currentImageIndex = idx;
			}

			if (_currentImageIndex >= _images.Count)
				_currentImageIndex = 0;

			RaisePropertyChanged(nameof(CurrentImage));
		}
		catch (Exception ex)
		{
			Log.Error(ex);
		}
	}

	private void NextImage(int step)
	{
		if (_images == null || !_images.Any())
			return;

		// Wraps at both ends: with 3 images, index 0 with step -1 gives 2, and index 2 with step
		// +1 gives 0; step 0 only re-raises the change.
		_currentImageIndex += step;
		// check image index
		if (_currentImageIndex < 0)
			_currentImageIndex = _images.Count - 1;
		if (_currentImageIndex >= _images.Count)
			_currentImageIndex = 0;

		RaisePropertyChanged(nameof(CurrentImage));
	}

	public void Refresh(string preselectImagePath = null)
		=> LoadImages(preselectImagePath);

	[field: NonSerialized]
	public event PropertyChangedEventHandler PropertyChanged;

	protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		=> PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
}
