/*
 * Represents one customer photo on disk, with its path, a thumbnail path and a label for the
 * matching unload point. The thumbnail path falls back to the full image when no thumbnail file
 * exists. Only the two paths are serialized. Both bitmaps are decoded from disk on first access,
 * and the full bitmap can be dropped and decoded again later.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using SkiaSharp;
using DortaRia.Core.Work;

namespace DortaRia.Core.Utils.Images;

[Serializable]
public class CustomerImage
{
    [JsonProperty] private string _smallImagePath;
    [NonSerialized] private SKBitmap _fullImage;
    [NonSerialized] private SKBitmap _smallImage;

    [JsonProperty]
    public string FullImagePath { get; private set; }

    public SKBitmap FullImage => _fullImage ?? (_fullImage = LoadBitmap(FullImagePath));
    public SKBitmap SmallImage => _smallImage ?? (_smallImage = LoadBitmap(_smallImagePath));

    public int UnloadPointId { get; set; }

    public string UnloadPointInfo { get; set; }

    CustomerImage()
    {
    }

    public CustomerImage(string fullImagePath, List<Abladestelle> unloadPoints)
    {
        FullImagePath = fullImagePath;
        _smallImagePath = ImageThumbnail.GetThumbnailPath(fullImagePath);

        if (!File.Exists(_smallImagePath))
            _smallImagePath = fullImagePath;

        UnloadPointId = CustomerImageStore.GetUnloadPointId(fullImagePath);

        var up = unloadPoints.FirstOrDefault(a => a.ID == UnloadPointId);
        // The label is the first of tank number, tank info, name and ID text that is not blank;
        // with no matching unload point it stays null.
        UnloadPointInfo = up == null ? null : FirstNotEmpty(up.TankNr, up.TankInfo, up.Name, up.ID.ToString());
    }

    public void UnloadFullImage()
    {
        // The next FullImage access decodes the file again.
        _fullImage = null;
    }

    static string FirstNotEmpty(params string[] values)
    {
        return values.FirstOrDefault(v => !string.IsNullOrWhiteSpace(v));
    }

    static SKBitmap LoadBitmap(string path)
    {
        using (var stream = File.OpenRead(path))
        {
            return SKBitmap.Decode(stream);
        }
    }
}
