/*
 * Stores new customer photos in a per-customer folder and encodes the unload point in each file
 * name. A photo is first written under an id-0 name from GetOutputFilePath. PictureTaken then asks
 * the supplied callback for an unload point, but only when the customer has more than one, and
 * renames the photo and its thumbnail to that id.
 */
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Utils.Helper;
using DortaRia.Core.Work;

namespace DortaRia.Core.Utils.Images;

internal class CustomerImageStore : IImageStore
{
	private readonly Customer _customer;

	private readonly Func<int> _pinImageToStorageFunc;

	private string _mediaStorageDir;

	public CustomerImageStore(Customer customer, Func<int> pinImageToStorageFunc)
	{
		_customer = customer;
		_pinImageToStorageFunc = pinImageToStorageFunc;
		CheckPathExistsAndCreateIfNot();
	}

	public bool NewPictureRequiresGuiRefresh => true;

	public bool SaveThumbnail => true;

	private void CheckPathExistsAndCreateIfNot()
	{
		// The folder is named from the customer's ID and POS under the app image path.
		var path = GetPathWithFolder(_customer);
		if (!Directory.Exists(path))
			Directory.CreateDirectory(path);
		_mediaStorageDir = path;
	}

	public string GetOutputFilePath()
	{
		return Path.Combine(_mediaStorageDir, GetNewImageFileName(0));
	}

	public void PictureTaken(string path)
	{
		var unloadPointId = GetUnloadPointId();
		// Id 0 leaves the file under its original name.
		if (unloadPointId != 0)
			MoveImage(path, unloadPointId);
	}

	private int GetUnloadPointId()
	{
		// 1 Entladestelle -> der einzige gibt's am telefon noch nicht!
		if (_customer.AbladeCount <= 1)
			return 0;

		return _pinImageToStorageFunc();
	}

	#region static

	public static string GetPathWithFolder(Customer customer)
		=> Path.Combine(FvApplication.ImagePath, $"{customer.ID.ToString()}-{customer.POS.ToString()}");

	public static string GetNewImageFileName(int unloadPointId)
		=> $"IMG_{unloadPointId.ToString()}_{DateTime.Now.ToString(@"yyyyMMdd_HHmmss")}.jpg";

	public string GetImageFileName(int unloadPointId)
		=> GetNewImageFileName(unloadPointId);

	public string GetImagePath()
	{
		return _mediaStorageDir;
	}

	public static int GetUnloadPointId(string imageFileName)
	{
		// Expects a bare name such as IMG_3_<timestamp>.jpg, where the second underscore-separated
		// part, 3, is returned; anything unparsable yields 0.
		var parts = imageFileName.Split('_');
		if (parts.Length >= 2 && int.TryParse(parts[1], out var unloadPointId))
			return unloadPointId;
		return 0;
	}

	public static string MoveImage(string oldPath, int newUnloadPointId)
	{
		// The new name carries a fresh timestamp, so the old timestamp is not kept.
		var newPath = Path.Combine(Path.GetDirectoryName(oldPath), GetNewImageFileName(newUnloadPointId));
		FileHelper.MoveFile(oldPath, newPath);

		var oldThumbPath = ImageThumbnail.GetThumbnailPath(oldPath);
		if (File.Exists(oldThumbPath))
			FileHelper.MoveFile(oldThumbPath, ImageThumbnail.GetThumbnailPath(newPath));

		Log.Event("CustomerImageMappingEdit", new Dictionary<string, string>
		{
			{ "oldPath", oldPath },
			{ "newPath", newPath }
		});

		return newPath;
	}

	#endregion
}
