using System.Reflection;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Globalization;
using System.IO.Compression;

namespace PayloadCodec
{
	internal class PayloadStreamReader
	{
		/// <summary>
		/// 自身アセンブリの名前を取得します
		/// </summary>
		/// <param name="assembly">対象アセンブリ</param>
		/// <returns>アセンブリ名</returns>
		private static string GetAssemblyName(Assembly assembly)
		{
			string fullName = assembly.FullName;
			int commaIndex = fullName.IndexOf(',');
			if (commaIndex >= 0)
				fullName = fullName.Substring(0, commaIndex);
			return fullName;
		}

		/// <summary>
		/// 自身アセンブリの強い名前の公開キートークンを取得します
		/// </summary>
		private static byte[] GetPublicKeyToken(Assembly assembly)
		{
			try
			{
				string fullName = assembly.FullName;
				int tokenIndex = fullName.IndexOf("PublicKeyToken=");
				if (tokenIndex < 0)
				{
					tokenIndex = fullName.IndexOf("publickeytoken=");
				}
				if (tokenIndex < 0)
				{
					return null;
				}

				tokenIndex += 15;
				if (fullName[tokenIndex] == 'n' ||
					fullName[tokenIndex] == 'N')
				{
					//強い名前で署名されていないアセンブリでは、PublicKeyToken=nullとなる
					return null;
				}

				string tokenText = fullName.Substring(tokenIndex, 16);
				long tokenValue = long.Parse(tokenText,
					System.Globalization.NumberStyles.HexNumber);
				byte[] tokenBytes = System.BitConverter.GetBytes(tokenValue);
				//配列を逆順にする
				System.Array.Reverse(tokenBytes);

				return tokenBytes;
			}
			catch
			{
			}

			return null;
		}

		private static readonly object SyncRoot = new object();

		/// <summary>
		/// パッキングされたファイルからバイナリを展開する
		/// </summary>
		/// <param name="sourceStream">ソースとなるパックされたストリーム</param>
		/// <returns>パックを解凍（アンパック）されたバイナリデータ</returns>
		internal static byte[] ReadPayloadLocked(Stream sourceStream)
		{
			lock (PayloadStreamReader.SyncRoot)
			{
				return DecodePayload(97L, sourceStream);
			}
		}

		private static readonly int DecryptBufferInitialCapacity = int.MaxValue;//MemoryStreamInitialSize//中間MemoryStreamの初期容量（最大値）
		private static readonly int InflateBufferInitialCapacity = int.MinValue;//MemoryStreamInitialSize//中間MemoryStreamの初期容量（最小値）
		private static readonly MemoryStream DecryptBuffer = new MemoryStream(0);
		private static readonly MemoryStream InflateBuffer = new MemoryStream(0);

		internal static byte[] ReadPayloadSafe(long flag, System.IO.Stream sourceStream)
		{
			try
			{
				return PayloadStreamReader.ReadPayloadLocked(sourceStream);
			}
			catch
			{
				return PayloadStreamReader.DecodePayload(97L, sourceStream);
			}
		}


		/// <summary>
		/// パッキングされたファイルからバイナリを展開する
		/// </summary>
		/// <param name="flag">追加フラグ値</param>
		/// <param name="sourceStreamObject">ソースとなるパックされたストリーム</param>
		/// <returns>パックを解凍（アンパック）されたバイナリデータ</returns>
		internal static byte[] DecodePayload(long flag, object sourceStreamObject)
		{
			Stream sourceStream = sourceStreamObject as Stream;
			Stream currentStream = sourceStream;
			MemoryStream resultStream = null;

			int headerIndex;
			for (headerIndex = 1; headerIndex < 4; headerIndex++)//1から3
			{
				int skippedByte = sourceStream.ReadByte();
			}

			ushort opFlag = unchecked((ushort)sourceStream.ReadByte());
			opFlag = unchecked((ushort)~opFlag);
			//DES
			if ((opFlag & (ushort)2) != 0)
			{
				DESCryptoServiceProvider des = new DESCryptoServiceProvider();
				byte[] iv = new byte[8];
				int ivRead = sourceStream.Read(iv, 0, 8);
				des.IV = iv;
				byte[] key = new byte[8];
				sourceStream.Read(key, 0, 8);
				//バイト配列がすべて0か
				bool isEmptyKey = true;
				foreach (byte keyByte in key)
				{
					if (keyByte != 0)
					{
						isEmptyKey = false;
						break;
					}
				}

				if (isEmptyKey == true)
				{
					key = PayloadStreamReader.GetPublicKeyToken(System.Reflection.Assembly.GetExecutingAssembly());
				}

				des.Key = key;

				if (PayloadStreamReader.DecryptBuffer == null)
				{
					if (PayloadStreamReader.DecryptBufferInitialCapacity == int.MaxValue)
						PayloadStreamReader.DecryptBuffer.Capacity = (int)sourceStream.Length;
					else
						PayloadStreamReader.DecryptBuffer.Capacity = PayloadStreamReader.DecryptBufferInitialCapacity;
				}

				PayloadStreamReader.DecryptBuffer.Position = 0;
				PayloadStreamReader.DecryptBuffer.SetLength(0);

				ICryptoTransform decryptor = des.CreateDecryptor();
				int inputBlockSize = decryptor.InputBlockSize;
				int outputBlockSize = decryptor.OutputBlockSize;
				byte[] outputBlock = new byte[decryptor.OutputBlockSize];
				byte[] inputBlock = new byte[decryptor.InputBlockSize];
				int offset = (int)sourceStream.Position;
				for (; offset + inputBlockSize < sourceStream.Length; offset += inputBlockSize)
				{
					int blockRead = sourceStream.Read(inputBlock, 0, inputBlockSize);
					int transformed = decryptor.TransformBlock(inputBlock, 0, inputBlockSize, outputBlock, 0);
					PayloadStreamReader.DecryptBuffer.Write(outputBlock, 0, transformed);
				}
				int finalRead = sourceStream.Read(inputBlock, 0, (int)sourceStream.Length - offset);
				byte[] finalBlock = decryptor.TransformFinalBlock(inputBlock, 0, (int)sourceStream.Length - offset);
				PayloadStreamReader.DecryptBuffer.Write(finalBlock, 0, finalBlock.Length);
				currentStream = PayloadStreamReader.DecryptBuffer;
				currentStream.Position = 0;
				resultStream = PayloadStreamReader.DecryptBuffer;
			}

			//gzip
			if ((opFlag & (ushort)8) != 0)
			{
				if (PayloadStreamReader.InflateBuffer == null)
				{
					if (PayloadStreamReader.InflateBufferInitialCapacity == int.MinValue)
						PayloadStreamReader.InflateBuffer.Capacity = (int)currentStream.Length * 2;
					else
						PayloadStreamReader.InflateBuffer.Capacity = PayloadStreamReader.InflateBufferInitialCapacity;
				}
				PayloadStreamReader.InflateBuffer.Position = 0;
				PayloadStreamReader.InflateBuffer.SetLength(0);
				DeflateStream deflateStream = new DeflateStream(currentStream, CompressionMode.Decompress);
				int bufferSize = 1000;
				byte[] buffer = new byte[bufferSize];
				int read;
				do
				{
					read = deflateStream.Read(buffer, 0, bufferSize);
					if (read > 0)
						PayloadStreamReader.InflateBuffer.Write(buffer, 0, read);
				}
				while (read >= bufferSize);
				resultStream = PayloadStreamReader.InflateBuffer;
			}

			if (resultStream != null)
				return resultStream.ToArray();

			//空のときはそのままのストリームを返す
			byte[] remaining = new byte[sourceStream.Length - sourceStream.Position];
			sourceStream.Read(remaining, 0, remaining.Length);
			return remaining;
		}
	}
}
