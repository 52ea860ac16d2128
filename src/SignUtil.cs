using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;


public  class SignUtil {
	
	
	/// <summary>
	///   根据MD5数字签名生成的数字摘要
	/// </summary>
	/// <param name="param">请求参数</param>
    /// <param name="secret">App空间的密钥对中的私钥</param>
	/// <returns>返回待发送的请求数据对象</returns> 
	public static string buildSign(SortedDictionary<string, string> param, string secret) {
		StringBuilder sb = new StringBuilder();
		foreach (KeyValuePair<string, string> pair in param) //循环key, value格式拼接头尾
        {
			if (!"sign".Equals(pair.Key)) {
				sb.Append(pair.Key).Append("=").Append(pair.Value).Append("&");
			}
		}
		sb.Append("key=" + secret); //拼接应用密钥

		MD5 md5 = new MD5CryptoServiceProvider();
		// UTF-8 on every platform, as the request bodies are sent, so non-ASCII values hash alike.
		byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString()));

		//将二进制形式的数组转换成十六进制字符串
		StringBuilder sbuilder = new StringBuilder();
		for (int i = 0; i < hash.Length; i++) {
			String hexString = Convert.ToString(hash[i], 16);
			// Pads single-digit bytes, e.g. 0x0a becomes "0a", giving a fixed 32-character
			// lowercase hex string.
			if (hexString.Length == 1) {
				sbuilder.Append("0");
			}
			sbuilder.Append(hexString);
		}
		return sbuilder.ToString();
    }
}
