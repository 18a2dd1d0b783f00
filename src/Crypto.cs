/*
 * Checks an RSA signature over a string against a base64 public key and returns only true or
 * false, never throwing for malformed input.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public static class Crypto
{
    // RSA PKCS#1 v1.5 with SHA256 over the UTF-8 data; the key is a base64 SubjectPublicKeyInfo.
    public static bool PublicKeyVerify(string base64PublicKey, string data, string base64Signature)
    {
        try
        {
            using (var rsa = RSA.Create())
            {
                rsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(base64PublicKey), out _);
                return rsa.VerifyData(Encoding.UTF8.GetBytes(data), Convert.FromBase64String(base64Signature), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            }
        }
        catch (FormatException)
        {
            // Bad base64 in the key or the signature lands here and reads as not verified.
            return false;
        }
        catch (CryptographicException)
        {
            // A key that does not parse also ends here as a failed verification.
            return false;
        }
    }
}
