using MailSend.Other.Func;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace Tests
{
    public class ImageConvTests
    {
        /// <summary>
        /// 图片文件 → 字节 → 图片 → 字节，大小不变；文件不存在时返回 null
        /// </summary>
        [Fact]
        public void ConvertsFileToImageAndBack()
        {
            String PngPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "conv.png");
            using (Bitmap Source = new Bitmap(7, 5))
            {
                Source.Save(PngPath, ImageFormat.Png);
            }

            Byte[] FileBytes = ImageConv.ImageToByte(PngPath);
            Assert.Equal(File.ReadAllBytes(PngPath), FileBytes);

            Image Image = ImageConv.ByteToImage(FileBytes);
            Assert.Equal(new Size(7, 5), Image.Size);
            Assert.Equal(new Size(7, 5), ImageConv.ByteToImage(ImageConv.ImageToByte(Image)).Size);

            Assert.Null(ImageConv.ImageToByte(PngPath + ".missing"));
        }
    }
}
