/*
 * Page-design items are view-models whose property setters raise change notifications, and
 * DesignItemHelper turns an array of them into bytes and back. Each item is stored as a shared
 * header (type byte, position, size, NoOutput) followed by its kind's own values from WriteValues.
 * Reading creates the subclass named by the type byte, then calls ReadValues, so both sides must
 * handle the same fields in the same order. Text items can show merge-field values through the
 * GetPageItemContent provider set from outside.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media;
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Serializer;

namespace IxmeFen.Designer
{
    /// <summary>
    /// One item of a paperwork page design (position and size in mm); NoOutput items are guides
    /// that show only while designing.
    /// </summary>
    public abstract class DesignItem_VM : PropNotify
    {
        private double m_posX, m_posY, m_width, m_height;
        private bool m_noOutput;
        private SysImgData m_imgSource;

        /// <summary>
        /// Assigns the fields directly, so building an item raises no change notifications.
        /// </summary>
        protected DesignItem_VM(EDesignItemType itemType, double posX, double posY, double width, double height)
        {
            DesignItemType = itemType;
            (m_posX, m_posY, m_width, m_height) = (posX, posY, width, height);
        }

        /// <summary>
        /// Written as the type byte that DeserializeDrawingItems uses to choose the subclass to
        /// create.
        /// </summary>
        public EDesignItemType DesignItemType { get; }
        public double PosX { get => m_posX; set => SetPropChanged(ref m_posX, value); }
        public double PosY { get => m_posY; set => SetPropChanged(ref m_posY, value); }
        public double Width { get => m_width; set => SetPropChanged(ref m_width, value); }
        public double Height { get => m_height; set => SetPropChanged(ref m_height, value); }
        public bool NoOutput { get => m_noOutput; set => SetPropChanged(ref m_noOutput, value); }
        public SysImgData ImgSource { get => m_imgSource; set => SetPropChanged(ref m_imgSource, value); }

        /// <summary>Gives a merge field's text for the page (field, the item's own text).</summary>
        public Func<EDocDesignFld, string, string> GetPageItemContent { get; set; }

        /// <summary>The merge fields' values changed: the items show them again.</summary>
        public void UpdateDisplay() => RaisePropChanged(string.Empty);

        /// <summary>
        /// The base writes and reads nothing beyond the common header. Overrides must read exactly
        /// what they write, in the same order, because the stream has no lengths or markers between
        /// items.
        /// </summary>
        internal virtual void WriteValues(BinaryWriter writer) { }
        internal virtual void ReadValues(BinaryReader reader) { }

        /// <summary>
        /// Packs alpha into the top byte, then red, green and blue: opaque red (255,255,0,0)
        /// becomes 0xFFFF0000. Any brush that is not a SolidColorBrush, null included, is written
        /// as 0.
        /// </summary>
        internal static void WriteBrush(BinaryWriter writer, Brush brush) =>
            writer.Write(brush is SolidColorBrush solid ? (uint)(solid.Color.A << 24 | solid.Color.R << 16 | solid.Color.G << 8 | solid.Color.B) : 0u);

        internal static Brush ReadBrush(BinaryReader reader)
        {
            uint argb = reader.ReadUInt32();
            // Each shift moves one channel into the low byte, and the byte cast drops the rest:
            // 0xFFFF0000 >> 16 is 0xFFFF, which casts to 0xFF for red. A stored 0 reads back as a
            // colour with alpha 0, which is invisible.
            var brush = new SolidColorBrush(Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb));
            // Freezing makes the brush immutable, so WPF can share it and use it across threads.
            brush.Freeze();
            return brush;
        }
    }

    public class DesignText_VM : DesignItem_VM
    {
        private EDocDesignFld m_designFld;
        private string m_text;
        private string m_fontName = "Arial";
        private double m_fontSize = 10;

        public DesignText_VM(double posX, double posY, double width, double height) : base(EDesignItemType.Text, posX, posY, width, height) { }

        /// <summary>
        /// Passes UpdateDisplay, which raises a notification for every property, so bindings on the
        /// computed DisplayText read the new value.
        /// </summary>
        public EDocDesignFld DesignFld { get => m_designFld; set => SetPropChanged(ref m_designFld, value, UpdateDisplay); }
        public string Text { get => m_text; set => SetPropChanged(ref m_text, value, UpdateDisplay); }
        public string FontName { get => m_fontName; set => SetPropChanged(ref m_fontName, value); }
        public double FontSize { get => m_fontSize; set => SetPropChanged(ref m_fontSize, value); }
        /// <summary>The text shown: the merge field's value where a provider is set, else the text.</summary>
        public string DisplayText => GetPageItemContent?.Invoke(DesignFld, Text) ?? Text;

        internal override void WriteValues(BinaryWriter writer)
        {
            // Order is field byte, text, font name, font size; ReadValues reads the same order.
            writer.Write((byte)DesignFld);
            writer.WriteUTF8(Text);
            writer.WriteUTF8(FontName);
            writer.Write(FontSize);
        }

        internal override void ReadValues(BinaryReader reader)
        {
            // Sets the fields directly, so loading raises no notifications and does not call
            // UpdateDisplay.
            m_designFld = (EDocDesignFld)reader.ReadByte();
            m_text = reader.ReadUTF8();
            m_fontName = reader.ReadUTF8();
            m_fontSize = reader.ReadDouble();
        }
    }

    public class DesignRect_VM : DesignItem_VM
    {
        /// <summary>
        /// These defaults apply to newly created rectangles; ReadValues overwrites all three when
        /// loading.
        /// </summary>
        private double m_rectThickness = 1;
        private Brush m_rectStroke = Brushes.Black;
        private Brush m_rectFill = Brushes.Transparent;

        public DesignRect_VM(double posX, double posY, double width, double height) : base(EDesignItemType.Rect, posX, posY, width, height) { }

        public double RectThickness { get => m_rectThickness; set => SetPropChanged(ref m_rectThickness, value); }
        public Brush RectStroke { get => m_rectStroke; set => SetPropChanged(ref m_rectStroke, value); }
        public Brush RectFill { get => m_rectFill; set => SetPropChanged(ref m_rectFill, value); }

        internal override void WriteValues(BinaryWriter writer)
        {
            // After the header: one double, then two 4-byte ARGB values for stroke and fill.
            writer.Write(RectThickness);
            WriteBrush(writer, RectStroke);
            WriteBrush(writer, RectFill);
        }

        internal override void ReadValues(BinaryReader reader)
        {
            m_rectThickness = reader.ReadDouble();
            m_rectStroke = ReadBrush(reader);
            m_rectFill = ReadBrush(reader);
        }
    }

    /// <summary>A line from the item's top left corner to its bottom right corner.</summary>
    public class DesignLine_VM : DesignItem_VM
    {
        private double m_lineThickness = 1;
        private Brush m_lineStroke = Brushes.Black;

        public DesignLine_VM(double posX, double posY, double width, double height) : base(EDesignItemType.Line, posX, posY, width, height) { }

        public double LineThickness { get => m_lineThickness; set => SetPropChanged(ref m_lineThickness, value); }
        public Brush LineStroke { get => m_lineStroke; set => SetPropChanged(ref m_lineStroke, value); }

        internal override void WriteValues(BinaryWriter writer)
        {
            writer.Write(LineThickness);
            WriteBrush(writer, LineStroke);
        }

        internal override void ReadValues(BinaryReader reader)
        {
            m_lineThickness = reader.ReadDouble();
            m_lineStroke = ReadBrush(reader);
        }
    }

    public class DesignImage_VM : DesignItem_VM
    {
        public DesignImage_VM(double posX, double posY, double width, double height) : base(EDesignItemType.Image, posX, posY, width, height) { }

        /// <summary>
        /// An item without an image passes null. ReadValues turns a null array back into no image.
        /// </summary>
        internal override void WriteValues(BinaryWriter writer) => writer.WriteBinArray(ImgSource?.WriteBtonTag(EBtonSegment.Value));

        internal override void ReadValues(BinaryReader reader)
        {
            byte[] rawImg = reader.ReadBinArray();
            // Unlike the other kinds, this goes through the property setter and so raises a change
            // notification.
            ImgSource = rawImg == null ? null : new SysImgData(rawImg);
        }
    }

    /// <summary>
    /// The page designs as SysOrgData keeps them (fldPAPERWORK1..3): the item count, then per item
    /// its type, position, size, NoOutput and the values of its kind.
    /// </summary>
    public static class DesignItemHelper
    {
        public static byte[] SerializeDrawingItems(DesignItem_VM[] items)
        {
            var writer = BinaryFactory.GetWriter();
            // The count comes first. A null array writes a count of 0 and no items, which reads
            // back as an empty array.
            writer.Write(items?.Length ?? 0);
            foreach (var item in items ?? [])
            {
                // Every item's header takes 34 bytes: the type byte, four 8-byte doubles and one
                // bool.
                writer.Write((byte)item.DesignItemType);
                writer.Write(item.PosX);
                writer.Write(item.PosY);
                writer.Write(item.Width);
                writer.Write(item.Height);
                writer.Write(item.NoOutput);
                item.WriteValues(writer);
            }
            return writer.GetBinary();
        }

        /// <summary>The items of a design; without isDesign the guides (NoOutput) are left out.</summary>
        public static DesignItem_VM[] DeserializeDrawingItems(byte[] rawBytes, bool isDesign = false)
        {
            var items = new List<DesignItem_VM>();
            // Null or empty input skips reading and returns an empty array.
            if (rawBytes?.Length > 0)
            {
                var reader = BinaryFactory.GetReader(rawBytes);
                for (int count = reader.ReadInt32(); count > 0; count--)
                {
                    var itemType = (EDesignItemType)reader.ReadByte();
                    double posX = reader.ReadDouble(), posY = reader.ReadDouble(), width = reader.ReadDouble(), height = reader.ReadDouble();
                    // Any type byte not matched here, Text included, creates a text item.
                    DesignItem_VM item = itemType switch
                    {
                        EDesignItemType.Image => new DesignImage_VM(posX, posY, width, height),
                        EDesignItemType.Line => new DesignLine_VM(posX, posY, width, height),
                        EDesignItemType.Rect => new DesignRect_VM(posX, posY, width, height),
                        _ => new DesignText_VM(posX, posY, width, height),
                    };
                    // The flag follows the four doubles, matching the writer's order.
                    item.NoOutput = reader.ReadBoolean();
                    // Values are read even for items that will be dropped, so the reader stays at
                    // the start of the next item.
                    item.ReadValues(reader);
                    // Outside design mode, guides (NoOutput) are left out. For example, three
                    // stored items with one guide yield two items, or three with isDesign set.
                    if (isDesign || !item.NoOutput)
                        items.Add(item);
                }
            }
            return items.ToArray();
        }
    }
}
