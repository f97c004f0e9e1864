using System;
using System.Drawing;

namespace Ralmetra
{
    /// <summary>
    /// An entry of the alternative spine image list. The picture is downloaded on first use. The
    /// entry with ID 0 stands for the default spine and has no picture of its own.
    /// </summary>
    public class ImageData
    {
        public ulong imagesID;
        public DateTime imageDateTime;
        public string name;
        private Image image;

        public ImageData(ulong imagesID, DateTime imageDateTime, string name)
        {
            this.imagesID = imagesID;
            this.imageDateTime = imageDateTime;
            this.name = name;
        }

        /// <summary>
        /// Loaded from the server the first time it is read; null for the default entry.
        /// </summary>
        public Image Image
        {
            get
            {
                if (image == null && imagesID != 0) image = R.GetImage(imagesID);
                return image;
            }
        }

        public void Dispose()
        {
            image?.Dispose();
            image = null;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
