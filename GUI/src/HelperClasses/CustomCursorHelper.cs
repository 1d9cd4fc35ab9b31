using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace GUI
{
    /// <summary>
    /// Makes a mouse cursor from a WPF element (an image), with the given hot spot.
    /// </summary>
    public static class CustomCursorHelper
    {
        public static Cursor CreateCursor(UIElement element, int xHotSpot, int yHotSpot)
        {
            element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            element.Arrange(new Rect(element.DesiredSize));
            int width = Math.Max(1, (int)Math.Ceiling(element.DesiredSize.Width));
            int height = Math.Max(1, (int)Math.Ceiling(element.DesiredSize.Height));
            RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(element);

            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            byte[] png;
            using (MemoryStream pngStream = new MemoryStream())
            {
                encoder.Save(pngStream);
                png = pngStream.ToArray();
            }

            // .cur file: header, one directory entry, then the PNG image.
            MemoryStream cur = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(cur);
            writer.Write((short)0);
            writer.Write((short)2);
            writer.Write((short)1);
            writer.Write((byte)(width >= 256 ? 0 : width));
            writer.Write((byte)(height >= 256 ? 0 : height));
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write((short)xHotSpot);
            writer.Write((short)yHotSpot);
            writer.Write(png.Length);
            writer.Write(22);
            writer.Write(png);
            writer.Flush();
            cur.Position = 0;
            return new Cursor(cur);
        }
    }
}
