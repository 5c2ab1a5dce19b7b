/*
 * Turns a raw Android framebuffer dump held in a stream into a GDI+ bitmap. DoTranslate must run
 * first. It reads the 56-byte header into fbHeader, picks the pixel format and computes the row
 * stride. It then copies the pixel bytes into cache, swaps red and blue for RGBA layouts, and
 * closes the stream. Bitmap then wraps cache using those header values and returns an independent
 * copy. The two calls share cache, fbHeader and format as instance state.
 */
using System;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Net.Sockets;
namespace AndroidTool.ClientBusiness
{
    public class ADBFramebuffer
    {
        /// <summary>
        /// Holds the pixel bytes that follow the header. The ref parameter is copied into this
        /// field once, so if DoTranslate has to allocate the buffer, only this instance holds the
        /// new array.
        /// </summary>
        private byte[] cache;
        private Stream source;
        private double width = 192;
        private double height = 192;
        private FramebufferHeader fbHeader = new FramebufferHeader();
        private PixelFormat format = PixelFormat.Format32bppArgb;
        public ADBFramebuffer(Stream source, ref byte[] cache)
        {
            this.cache = cache;
            this.source = source;
        }
        /// <summary>
        /// Pins cache so GDI+ can address it directly and builds a bitmap view over that memory
        /// using the header's width, height and stride. It then copies the view, so the returned
        /// image no longer depends on the pinned array. Any failure yields null.
        /// </summary>
        public Bitmap Bitmap()
        {
            try
            {
                GCHandle handle = GCHandle.Alloc(cache, GCHandleType.Pinned);
                IntPtr addr = handle.AddrOfPinnedObject();
                Bitmap view = new Bitmap(fbHeader.width, fbHeader.height, fbHeader.stride, format, addr);
                // The copy owns its own pixels, which is why the view can be disposed and the
                // handle freed straight afterwards.
                Bitmap copy = new Bitmap(view);
                view.Dispose();
                handle.Free();
                return copy;
            }
            catch (Exception rt)
            {
                return null;
            }
        }
        public bool DoTranslate()
        {
            int bpp = 32;
            BinaryReader br = null;
            // The first 4 bytes are skipped. Together with the 13 four-byte header fields read
            // below, this places the pixel data at offset 56.
            this.source.Position = 4;
            long length = this.source.Length;
            try
            {
                if (this.source.CanRead)
                    br = new BinaryReader(this.source);
                else
                    return false;

                int[] record = new int[13];
                for (int i = 0; i < 13; i++)
                {
                    record[i] = br.ReadInt32();
                }

                // The fields are read in this order, so the blue offset and length come before the
                // green ones.
                this.fbHeader.version = record[0];
                this.fbHeader.bpp = record[1];
                this.fbHeader.colorSpace = record[2];
                this.fbHeader.width = record[3];
                this.fbHeader.height = record[4];
                this.fbHeader.redOffset = record[5];
                this.fbHeader.redLen = record[6];
                this.fbHeader.blueOffset = record[7];
                this.fbHeader.blueLen = record[8];
                this.fbHeader.greenOffset = record[9];
                this.fbHeader.greenLen = record[10];
                this.fbHeader.alphaOffset = record[11];
                this.fbHeader.alphaLen = record[12];

                if (this.fbHeader.bpp == 16)
                {
                    this.format = PixelFormat.Format16bppRgb565;
                    this.width = 128;
                    this.height = 128;
                    bpp = 16;
                }
                // Gives the bytes per row, rounded up. A width of 720 gives (720*32+7)/8 = 2880 at
                // 32 bpp and (720*16+7)/8 = 1440 at 16 bpp.
                this.fbHeader.stride = (this.fbHeader.width * bpp + 7) / 8;
                if (cache == null)
                {
                    cache = new byte[source.Length - 56];
                }
                // Copies everything after the 56-byte header. If an existing cache is shorter than
                // that, the call throws and the method returns false.
                this.source.Read(this.cache, 0, (int)this.source.Length - 56);
                // When red is at byte 0 and blue at byte 2, swapping those two bytes in each
                // 4-byte pixel gives the B,G,R,A memory order that Format32bppArgb expects.
                if (fbHeader.redOffset == 0 && fbHeader.greenOffset == 8 && fbHeader.blueOffset == 16)
                {
                    for (int i = 0; i < cache.Length / 4; i++)
                    {
                        byte temp = cache[i * 4];
                        //B Change to R
                        cache[i * 4] = cache[i * 4 + 2];
                        cache[i * 4 + 2] = temp;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
            }
            finally
            {
                if (br != null)
                    br.Close();
                // The stream is closed on every path, so each instance can translate its source
                // only once.
                if (this.source != null)
                    this.source.Close();
            }
            return false;
        }
    }
}
