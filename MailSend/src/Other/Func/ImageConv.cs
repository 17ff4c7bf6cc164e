using System;
using System.IO;
using System.Drawing;

namespace MailSend.Other.Func
{
    public static class ImageConv
    {
        /// <summary>
        /// Convierte image a byte
        /// </summary>
        public static byte[] ImageToByte(Image Image)
        {
            try
            {
                Image CloneImg = (Image)Image.Clone();
                MemoryStream MS = new MemoryStream();
                CloneImg.Save(MS, CloneImg.RawFormat);
                return (MS.GetBuffer());
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Convierte image a byte
        /// </summary>
        public static byte[] ImageToByte(String ImagePath)
        {
            try
            {
                FileStream FS = new FileStream(ImagePath, FileMode.Open);
                byte[] Bytes = new byte[FS.Length];
                FS.Read(Bytes, 0, Bytes.Length);
                FS.Close();
                return (Bytes);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Convierte Byte a Image
        /// </summary>
        public static Image ByteToImage(byte[] Bytes)
        {
            MemoryStream MS = new MemoryStream(Bytes);
            return (Image.FromStream(MS));
        }
    }
}
