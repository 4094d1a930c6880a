/*
 * Supplies the add-in's icons and images from one static class. Each icon property holds its own
 * transparent 16×16 icon, built in memory by BlankIcon when the class is first used, and the three
 * images are empty 16×16 bitmaps. GetEntityIcon picks an icon by entity class and sends files
 * through GetFileIconByFileName.
 */
using System.Drawing;
using System.IO;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration
{
    /// <summary>
    /// The icons and images of the add-in. The artwork is not part of the sources: each is a blank
    /// placeholder of the right kind and size.
    /// </summary>
    public static class IconManager
    {
        /// <summary>
        /// Each property calls BlankIcon separately, so no two icons share an instance.
        /// </summary>
        public static Icon ApplicationLogo { get; } = BlankIcon();
        public static Icon Configuration { get; } = BlankIcon();
        public static Icon PackAndGoIconLightUI { get; } = BlankIcon();
        public static Icon PublishersJobsLightUI { get; } = BlankIcon();
        public static Icon FindIcon { get; } = BlankIcon();
        public static Icon SelectAllEntitiesIcon { get; } = BlankIcon();
        public static Icon CheckAllEntitiesIcon { get; } = BlankIcon();
        public static Icon UncheckAllEntitiesIcon { get; } = BlankIcon();
        public static Icon AddGeneralEntitiesIcon { get; } = BlankIcon();
        public static Icon AddAttachmentsIcon { get; } = BlankIcon();
        public static Icon AddOneLevelOfChildEntityIcon { get; } = BlankIcon();
        public static Icon AddAllLevelsOfChildEntitiesIcon { get; } = BlankIcon();
        public static Icon AddOneLevelOfParentEntity { get; } = BlankIcon();
        public static Icon AddAllLevelsOfParentEntitiesIcon { get; } = BlankIcon();
        public static Icon FileIcon { get; } = BlankIcon();
        public static Icon ItemIcon { get; } = BlankIcon();
        public static Icon FolderIcon { get; } = BlankIcon();
        public static Icon ChangeOrderIcon { get; } = BlankIcon();
        public static Icon CustomEntityIcon { get; } = BlankIcon();

        public static Image ArrowUpImage { get; } = new Bitmap(16, 16);
        public static Image ArrowDownImage { get; } = new Bitmap(16, 16);
        public static Image RemoveCrossImage { get; } = new Bitmap(16, 16);

        /// <summary>The icon of an entity class; the name and states do not change the placeholder.</summary>
        public static Icon GetEntityIcon(EntityClassIds entityClassId, string name, bool isCheckedOut, bool isHidden)
        {
            // Item and ItemMaster share one icon. Any class id without a case, including values
            // outside the enum, returns null, so callers must allow for a missing icon.
            switch (entityClassId)
            {
                case EntityClassIds.File:
                    // GetFileIconByFileName returns FileIcon for any name, and a large icon is
                    // never asked for here.
                    return GetFileIconByFileName(name, false);
                case EntityClassIds.Item:
                case EntityClassIds.ItemMaster:
                    return ItemIcon;
                case EntityClassIds.Folder:
                    return FolderIcon;
                case EntityClassIds.ChangeOrder:
                    return ChangeOrderIcon;
                case EntityClassIds.CustomEntity:
                    return CustomEntityIcon;
                default:
                    return null;
            }
        }

        /// <summary>
        /// A null item gives null rather than an exception, and the checked-out and hidden flags
        /// are passed as false.
        /// </summary>
        public static Icon GetEntityIcon(EntityItem entityItem) =>
            entityItem == null ? null : GetEntityIcon(entityItem.EntityClassId, entityItem.Name, false, false);

        /// <summary>The icon of a file by its name.</summary>
        public static Icon GetFileIconByFileName(string fileName, bool largeIcon) => FileIcon;

        /// <summary>A transparent 16×16 icon, written as an icon file in memory.</summary>
        private static Icon BlankIcon()
        {
            const int size = 16;
            using var ms = new MemoryStream();
            // The writer leaves the stream open when disposed, so the stream can still be read
            // after the block.
            using (var w = new BinaryWriter(ms, System.Text.Encoding.ASCII, true))
            {
                // Size of the image data: a 40-byte bitmap header, 16×16 pixels at 4 bytes each
                // and 16 mask rows of 4 bytes, so 40 + 1024 + 64 = 1128.
                int imageBytes = 40 + size * size * 4 + size * 4;
                w.Write((short)0); w.Write((short)1); w.Write((short)1);          // header: icon, one image
                w.Write((byte)size); w.Write((byte)size); w.Write((byte)0); w.Write((byte)0);
                // The image data starts at offset 22, right after the 6-byte file header and this
                // single 16-byte directory entry.
                w.Write((short)1); w.Write((short)32); w.Write(imageBytes); w.Write(22);
                // The height is written doubled because in an icon it covers the colour pixels and
                // the AND mask together.
                w.Write(40); w.Write(size); w.Write(size * 2); w.Write((short)1); w.Write((short)32);
                w.Write(0); w.Write(size * size * 4); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
                w.Write(new byte[size * size * 4]);                               // transparent pixels
                w.Write(new byte[size * 4]);                                      // AND mask rows
            }
            // Rewind so the Icon reads the stream from its start, not from the end where writing
            // left it.
            ms.Position = 0;
            return new Icon(ms);
        }
    }
}
