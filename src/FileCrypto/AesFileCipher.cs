/*
 * Encrypts and decrypts whole files with AES-128 in CBC mode with PKCS7 padding, keyed directly
 * from a password string, and tracks the temporary files used on either side of those calls.
 * EncryptFile writes a random 16-byte IV followed by the ciphertext, and DecryptFile reads those
 * 16 bytes back as its IV, so both must keep the same layout and key derivation. DataFileStore
 * holds one plaintext temp path and one decrypted temp path, with an empty string meaning none,
 * and deletes them through its Clear methods, after encrypting, or from its finalizer.
 */
using System;
using System.IO;

using System.Security.Cryptography;

using System.Text;
using System.Windows.Forms;


namespace FileCrypto
{
	/// <summary>
	/// ファイル暗号モジュール
	/// </summary>
	public static class AesFileCipher
	{
		/// <summary>
		/// ファイルを暗号化する
		/// ※同じキーでCBCでAES暗号化し
		/// 　先頭にIVの16バイトを付加
		/// </summary>
		/// <param name="inFile">入力ファイルのパス</param>
		/// <param name="outFile">出力ファイルのパス</param>
		/// <param name="password">キー</param>
		/// <returns></returns>
		public static bool EncryptFile(string inFile, string outFile, string password)
		{
			// Every exception, such as a missing input file, is turned into false; outFile may
			// already exist by then with partial content.
			try
			{
				// AESのオブジェクトを作成
				using AesCryptoServiceProvider aes = new AesCryptoServiceProvider();

				// プロパティを設定
				aes.BlockSize = 128;
				aes.KeySize = 128;
				aes.Mode = CipherMode.CBC;
				aes.Padding = PaddingMode.PKCS7;

				// IVを作成
				aes.GenerateIV();

				// IV
				byte[] iv = aes.IV;

				// キーを設定
				byte[] passArray = System.Text.Encoding.UTF8.GetBytes(password);
				// The key is the password's first 16 UTF-8 bytes, zero-filled: "abc" gives 61 62
				// 63 then 13 zero bytes, and a longer password loses everything after byte 16.
				// DecryptFile must build the key the same way.
				byte[] key = new byte[16];
				for (int i = 0; i < 16; i++)
				{
					if (i < passArray.Length)
					{
						key[i] = passArray[i];
					}
					else
					{
						key[i] = 0;
					}
				}
				aes.Key = key;

				// CreateEncryptorメソッドを呼出し、
				// ICryptoTransformインタフェースを取得する
				ICryptoTransform encryptor = aes.CreateEncryptor();

				// 出力ファイル
				using (FileStream sw = new FileStream(outFile, FileMode.Create, FileAccess.Write))
				{
					// IVを書込む
					sw.Write(iv, 0, 16);

					// 暗号ストリーム
					using (CryptoStream cs = new CryptoStream(sw, encryptor, CryptoStreamMode.Write))
					{
						// 入力ファイル
						using (FileStream sr = new FileStream(inFile, FileMode.Open, FileAccess.Read))
						{
							// バッファ
							byte[] data = new byte[1024];
							int size;
							// Only the bytes actually read go to the CryptoStream, and disposing
							// it writes the final padded block. So 1000 input bytes become 1008
							// bytes of ciphertext, or 1024 with the IV, while 1024 input bytes
							// gain a whole extra block.
							while ((size = sr.Read(data, 0, data.Length)) > 0)
							{
								cs.Write(data, 0, size);
							}
						}
					}
				}

				encryptor.Dispose();

				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
		}
		/// <summary>
		/// ファイルを復号化する。
		/// ※ファイルの先頭にIVが付加されていることが前提
		/// </summary>
		/// <param name="inFile">入力ファイルのパス</param>
		/// <param name="outFile">出力ファイルのパス</param>
		/// <param name="password">キー</param>
		/// <returns></returns>
		public static bool DecryptFile(string inFile, string outFile, string password)
		{
			try
			{
				// AESのオブジェクトを作成
				using AesCryptoServiceProvider aes = new AesCryptoServiceProvider();

				// プロパティを設定
				aes.BlockSize = 128;
				aes.KeySize = 128;
				aes.Mode = CipherMode.CBC;
				aes.Padding = PaddingMode.PKCS7;

				// キーを設定
				byte[] passArray = System.Text.Encoding.UTF8.GetBytes(password);
				byte[] key = new byte[16];
				for (int i = 0; i < 16; i++)
				{
					if (i < passArray.Length)
					{
						key[i] = passArray[i];
					}
					else
					{
						key[i] = 0;
					}
				}
				aes.Key = key;

				// 入力ファイル
				using (FileStream sr = new FileStream(inFile, FileMode.Open, FileAccess.Read))
				{
					// IVを読込む
					byte[] iv = new byte[16];
					// Reads the IV prefix written by EncryptFile, leaving the stream at the first
					// ciphertext byte for the loop below.
					sr.Read(iv, 0, 16);

					// IVを設定
					aes.IV = iv;

					// CreateDecryptorメソッドを呼出し、
					// ICryptoTransformインタフェースを取得する
					ICryptoTransform decryptor = aes.CreateDecryptor();

					// 出力ファイル
					using (FileStream sw = new FileStream(outFile, FileMode.Create, FileAccess.Write))
					{
						// 暗号ストリーム
						using (CryptoStream cs = new CryptoStream(sw, decryptor, CryptoStreamMode.Write))
						{
							// バッファ
							byte[] data = new byte[1024];
							int size;
							// A wrong password usually surfaces as a padding error when the
							// CryptoStream is disposed; the catch turns it into false after
							// outFile has been written.
							while ((size = sr.Read(data, 0, data.Length)) > 0)
							{
								cs.Write(data, 0, size);
							}
						}
					}

					decryptor.Dispose();
				}

				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
		}
	}
	/// <summary>
	/// テンポラリファイルセットクラス
	/// </summary>
	public class DataFileStore
	{
		/// <summary>
		/// 復号化前ファイル格納用
		/// </summary>
		string plainTempPath;
		/// <summary>
		/// 復号化後ファイル格納用
		/// </summary>
		string decryptTempPath;
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DataFileStore()
		{
			// An empty path means no temp file is held; the Clear methods test for it and reset to
			// it.
			plainTempPath = "";
			decryptTempPath = "";
		}
		/// <summary>
		/// デストラクタ
		/// </summary>
		~DataFileStore()
		{
			// 復号化後ファイル
			ClearDecryptTemp();

			// 復号化前ファイル
			ClearPlainTemp();
		}
		/// <summary>
		/// 復号化前ファイルを削除する
		/// </summary>
		public void ClearPlainTemp()
		{
			if (plainTempPath.Length > 0)
			{
				DataTools.Helpers.DeleteFile(plainTempPath);
				plainTempPath = "";
			}
		}
		/// <summary>
		/// 復号化前ファイルのパスを取得する。
		/// ※テンポラリファイルを作成
		/// </summary>
		/// <returns></returns>
		public string CreateTempPath()
		{
			// 前回のテンポラリファイルを削除してから作成
			ClearPlainTemp();
			// GetTempFileName creates an empty file and returns its path; EncryptTempTo later
			// encrypts whatever has been written there.
			plainTempPath = Path.GetTempFileName();
			return plainTempPath;
		}
		/// <summary>
		/// 復号化前ファイルを暗号化して出力する。
		/// ※ClearPlainTemp()を実行するのでテンポラリファイルは削除される
		/// </summary>
		/// <returns></returns>
		public bool EncryptTempTo(string outFile, string password)
		{
			try
			{
				// Without a prior CreateTempPath the empty path makes EncryptFile return false.
				// The temp file is cleared afterwards, on success or failure.
				bool ret = AesFileCipher.EncryptFile(plainTempPath, outFile, password);
				ClearPlainTemp();
				return ret;
			}
			catch (System.Exception)
			{
				ClearPlainTemp();
				return false;
			}
		}
		/// <summary>
		/// 復号化後ファイルを削除する
		/// </summary>
		public void ClearDecryptTemp()
		{
			if (decryptTempPath.Length > 0)
			{
				DataTools.Helpers.DeleteFile(decryptTempPath);
				decryptTempPath = "";
			}
		}
		/// <summary>
		/// 復号化後ファイルを取得する。
		/// ※テンポラリファイルを取得
		/// </summary>
		/// <returns></returns>
		public string GetDecryptedPath()
		{
			return decryptTempPath;
		}
		/// <summary>
		/// 復号化後ファイルを取得する
		/// ※テンポラリファイルを取得
		/// </summary>
		/// <param name="inFile"></param>
		/// <param name="password"></param>
		/// <returns></returns>
		public bool DecryptToTemp(string inFile, string password)
		{
			try
			{
				// Removing the previous file first keeps at most one decrypted temp. On a failed
				// decryption the new path is still kept, so ClearDecryptTemp or the finalizer
				// deletes it.
				ClearDecryptTemp();

				// テンポラリファイルを作成
				decryptTempPath = Path.GetTempFileName();

				return AesFileCipher.DecryptFile(inFile, decryptTempPath, password);
			}
			catch (System.Exception)
			{
				return false;
			}
		}
	}}
