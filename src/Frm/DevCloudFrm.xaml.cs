/*
 * Window that renders QR codes with ZXing and uploads a device record over HTTP. The test button
 * encodes a fixed string at 300×300, shows it through BitmapToImageSource, then disposes the
 * returned GDI+ bitmap, which works because the WPF copy is already loaded and frozen.
 * QRCodeCreatorToLabelPrint encodes the same way but writes a BMP file instead of updating the UI.
 */
using MiniDtu_Pro.Service;
using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using ZXing;
using ZXing.Common;
using ZXing.QrCode.Internal;

namespace MiniDtu_Pro.Frm
{
    /// <summary>
    /// DevCloudFrm.xaml 的交互逻辑
    /// </summary>
    public partial class DevCloudFrm : Window
    {
        public DevCloudFrm()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The null-conditional skips Dispose when QRCodeCreator returned null because encoding
            // failed.
            QRCodeCreator("112233",300,300)?.Dispose();
        }

        public void setTitle(String title)
        {
            windowTitle.Text = title;
        }

        public static BitmapImage BitmapToImageSource(System.Drawing.Bitmap bitmap)
        {
            using(MemoryStream memoryStream = new MemoryStream()) {
                
                bitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
                // Save leaves the stream positioned at its end; rewinding lets BitmapImage read
                // the PNG from the start.
                memoryStream.Position = 0;
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = memoryStream;
                // OnLoad makes EndInit decode the whole stream now, so the image stays valid after
                // the using block disposes the stream; Freeze then makes it immutable and usable
                // from other threads.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();
                bitmapImage.Freeze();
                return bitmapImage;
            }
        }
        public  System.Drawing.Bitmap QRCodeCreator(string strMessage, int width, int height)
        {
            System.Drawing.Bitmap img = null;
            try
            {
                BarcodeWriter barcodeWriter = new BarcodeWriter();
                barcodeWriter.Format = BarcodeFormat.QR_CODE;
                // A new writer per call keeps Hints.Add from hitting a duplicate key. Level L adds
                // the least error-correction redundancy, and Margin 0 drops the quiet zone.
                barcodeWriter.Options.Hints.Add(EncodeHintType.CHARACTER_SET, "UTF-8");
                barcodeWriter.Options.Hints.Add(EncodeHintType.ERROR_CORRECTION, ErrorCorrectionLevel.L);
                barcodeWriter.Options.Height = height;
                barcodeWriter.Options.Width = width;
                barcodeWriter.Options.Margin = 0;
                BitMatrix bitMatrix = barcodeWriter.Encode(strMessage);
                img = barcodeWriter.Write(bitMatrix);
                // 设置WPF图片控件的源
                image.Source = BitmapToImageSource(img);
            }
            catch
            {
            }
            // Null means encoding failed; if only the WPF conversion threw, the bitmap is still
            // returned but the image control is not updated.
            return img;
        }
        public System.Drawing.Bitmap QRCodeCreatorToLabelPrint(string strMessage, int width, int height)
        {
            System.Drawing.Bitmap img = null;
            try
            {
                BarcodeWriter barcodeWriter = new BarcodeWriter();
                barcodeWriter.Format = BarcodeFormat.QR_CODE;
                barcodeWriter.Options.Hints.Add(EncodeHintType.CHARACTER_SET, "UTF-8");
                barcodeWriter.Options.Hints.Add(EncodeHintType.ERROR_CORRECTION, ErrorCorrectionLevel.L);
                barcodeWriter.Options.Height = height;
                barcodeWriter.Options.Width = width;
                barcodeWriter.Options.Margin = 0;
                BitMatrix bitMatrix = barcodeWriter.Encode(strMessage);
                img = barcodeWriter.Write(bitMatrix);
                string path = @"E://test//img//test.bmp";
                // If this save throws, the catch still returns the already-rendered bitmap.
                img.Save(path, System.Drawing.Imaging.ImageFormat.Bmp);
            }
            catch
            {
            }
            return img;
        }

        //关闭窗口
        private void Button_close_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            {
            }
        }

        private void Btn_Upload_Click(object sender, RoutedEventArgs e)
        {
            // baseUrl is static, so this assignment also changes the target of any later
            // HttpServer call.
            HttpServer.baseUrl = "http://203.0.113.10/";
            HttpServer.createPost("/prod-api/iot/snManager/addSn", "{\"sn\":\"12345646\",\"model\":\"4grtu\",\"key\":\"asdasdasd\"}");
        }
    }
}
