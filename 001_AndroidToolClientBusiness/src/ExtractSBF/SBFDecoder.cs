using System.Text;

namespace ExtractSBF
{
    enum FileAction
    {
        Read = 0x52,
        Update = 0x55,
        ByPass = 0x50,
        Dump = 0x44,
    }

	partial class SBFZipFile
	{

        #region Decoder

		//actually, when need to mul 128, we can do <<
		static int[] ch2val = new int[1 << 7];
		static int[] wordLen = new int[10];
        static char[] str = new char[] { 'c', 'l', 'a', 's', 's', '-', 'p', 'a', 't', 'h' };
		static SBFZipFile()
		{
			ch2val['c'] = 1;
			ch2val['l'] = 2;
			ch2val['s'] = 5;
			ch2val['-'] = 6;
			ch2val['p'] = 7;
			ch2val['a'] = 8;
			ch2val['t'] = 9;
			ch2val['h'] = 10;
			for (int i = 0; i < 9;++i )
			{
				wordLen[i] = 10;
			}
			wordLen[9] = 1;//class_path
		}
		#endregion
   }

	static class SBFDecoder
	{
		public static byte[] DecMotoCipher(byte[] readBuf,byte[] decBuf)
		{
			byte preplain,preencrypt;
			preplain = readBuf[1];
			int dataLen = decBuf.Length;
			int temp2 = dataLen + 11;
			temp2 ^= preplain + 7;
			preencrypt = (byte)(temp2);
			uint key = (uint)readBuf[0] | (uint)((readBuf[2]) << 8);
			uint rng = key + ((uint)(preencrypt) << 3);
			ushort randomLow = 0;
			for (int i = 0; i < dataLen; ++i)
			{
				if (((i & 0x1) == 0))
				{
					rng = rng * 214013 + 2531011;
					randomLow = (ushort)(rng >> 16);
				}
				
                byte randomHigh = (byte)(randomLow);
				randomLow >>= 8;
				byte cipher = decBuf[i];
				decBuf[i] = (byte)((cipher ^ preplain ^ (preencrypt+3) ^ randomHigh));
				
				preencrypt = cipher;
			}
			return decBuf;
		}
	}
}
