/*
 * Inserts "_thumb" before the extension, so a.jpg becomes a_thumb.jpg.
 */
namespace DortaRia.Core.Utils.Images;

public static class ImageThumbnail
{
	public const string Suffix = @"_thumb";

	public static string GetThumbnailPath(string imageFilePath)
	{
		var ext = Path.GetExtension(imageFilePath);
		return imageFilePath[..^(ext?.Length ?? 0)] + Suffix + ext;
	}
}
