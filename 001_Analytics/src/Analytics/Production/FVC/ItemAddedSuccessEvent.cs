/*
 * Records a successfully added item as a file id plus an enum source and an enum type, all fixed
 * in the constructor. Two extension classes turn those enum values into readable strings. The
 * source mapping and the type mapping handle unlisted values differently, so callers converting a
 * source must pass a listed value.
 */
using System;

namespace Analytics.Events.FVC
{
    public class ItemAddedSuccessEvent : IEvent
    {
        public ItemAddedSuccessEvent(string fileId, AddedItemSource source, AddedItemType type)
        {
            Source = source;
            Type = type;
            FileId = fileId;
        }

        public AddedItemSource Source { get; }

        public AddedItemType Type { get; }

        public string FileId { get; }
    }

    /// <summary>
    /// Maps each listed AddedItemSource value to a fixed phrase beginning with "From".
    /// </summary>
    public static class AddedItemSourceExtensions
    {
        public static string ToAnalyticsString(this AddedItemSource source)
        {
            // Each listed case returns a literal; for example, DragAndDrop becomes "From drag and
            // drop".
            switch (source)
            {
                case AddedItemSource.Toolbar:
                    return "From toolbar";
                case AddedItemSource.MainWindowButtons:
                    return "From main window buttons";
                case AddedItemSource.DragAndDrop:
                    return "From drag and drop";
                case AddedItemSource.Clipboard:
                    return "From clipboard";
                case AddedItemSource.CommandLine:
                    return "From command line";
                case AddedItemSource.FileAssociation:
                    return "From file association";
                case AddedItemSource.ContextMenu:
                    return "From context menu";
                case AddedItemSource.WizardButton:
                    return "From wizard button";
                // Any unlisted source, such as an out-of-range value cast from an int, throws
                // ArgumentOutOfRangeException with the value attached instead of returning text.
                default: throw new ArgumentOutOfRangeException(nameof(source), source, null);
            }
        }
    }

    public static class AddedItemTypeExtensions
    {
        /// <summary>
        /// Maps AddedItemType to a short label; Dvd and Url come back upper-cased as "DVD" and
        /// "URL".
        /// </summary>
        public static string ToAnalyticsString(this AddedItemType type)
        {
            switch (type)
            {
                case AddedItemType.Video:
                    return "Video";
                case AddedItemType.Audio:
                    return "Audio";
                case AddedItemType.Photo:
                    return "Photo";
                case AddedItemType.Dvd:
                    return "DVD";
                case AddedItemType.Url:
                    return "URL";
                // Unlike the source mapping, an unlisted type never throws and yields "Unknown".
                default:
                    return "Unknown";
            }
        }
    }
}
