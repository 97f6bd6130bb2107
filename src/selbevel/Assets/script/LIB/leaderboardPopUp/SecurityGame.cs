using System.Linq;
using System.Security.Cryptography;
using System.Text;

public class SecurityGame 
{
	public static string secretKeyTdes = "<TDES_SECRET_KEY>";
	
	// Triple-DES (ECB, PKCS7) keyed by the MD5 of the key, as K1 K2 K1; Base64 out.
	public static string TDES(string text, string key)
	{
		byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(key));
		using(TripleDES tdes = TripleDES.Create())
		{
			tdes.Key = hash.Concat(hash.Take(8)).ToArray();
			return System.Convert.ToBase64String(tdes.EncryptEcb(Encoding.UTF8.GetBytes(text), PaddingMode.PKCS7));
		}
	}
}
