using System.IO;
using System.Text;
using UnityEngine;
using System.Security.Cryptography;
using System.Linq;
using Newtonsoft.Json;

/// <summary>
/// MD5加密
/// </summary>
public class MyMD5 {
    #region MD5 加密方法
    /// <summary>
    /// 生成 MD5
    /// </summary>
    /// <returns>The MD5.</returns>
    /// <param name="txt">Text.</param>
    public static string GenerateMD5(string txt) {
		// Returns 32 lowercase hex characters, two per hash byte.
		using (MD5 mi = MD5.Create()){
			// Encoding.Default depends on the platform, so non-ASCII text can hash differently on
			// different runtimes.
			byte[] buffer = Encoding.Default.GetBytes(txt);
			//开始加密
			byte[] newBuffer = mi.ComputeHash(buffer);
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < newBuffer.Length; i++){
				// "x2" keeps leading zeros, so every byte gives exactly two characters.
				sb.Append(newBuffer[i].ToString("x2"));
			}
			return sb.ToString();
		}
	}
    /// <summary>
    /// 生成 MD5
    /// </summary>
    /// <returns>The MD5.</returns>
    /// <param name="inputStream">Input stream.</param>
	public static string GenerateMD5(Stream inputStream) {
		// Reads the stream from its current position to the end; the caller keeps ownership of the
		// stream.
		using (MD5 mi = MD5.Create()){
			//开始加密
			byte[] newBuffer = mi.ComputeHash(inputStream);
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < newBuffer.Length; i++){
				sb.Append(newBuffer[i].ToString("x2"));
			}
			return sb.ToString();
		}
	}
	#endregion
}
