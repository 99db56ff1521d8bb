using System.Security.Cryptography;
using DL_LANBELIO_UNIVERSITY;
using Xunit;

public class ChecksumTests
{
    // The MD5 of the JSON of the four fields, worked out apart from the code.
    [Fact]
    public void EmitraChecksumsAreTheMd5OfTheirFourFields()
    {
        var request = new ARequest { SSOID = "RJ.USER01", SERVICEID = "1234", EMITRATIMESTAMP = "20201001101010", SSOTOKEN = "tok-1", KIOSKCODE = "K1" };
        Assert.Equal("75d1d3c36d702131547bef9f7f4d2bc2", new ARequestChecksum().GetCheckSum(request));

        var response = new DResponse { TRANSACTIONID = "TXN42", EMITRATIMESTAMP = "20201001101010", SSOTOKEN = "other" };
        Assert.Equal("845dbb2d8001b845368769ee93b06fb3", new DResponseChecksum().GetCheckSum(new DRequest { SSOID = "RJ.USER01", SSOTOKEN = "tok-1" }, response));
    }

    // AES with the key and IV taken from the SHA-256 of the password, and MD5.
    [Fact]
    public void EncryptionRoundTripsOnlyWithItsPassword()
    {
        string cipher = EncodingDecoding.Encrypt("Form 100001", "secret");
        Assert.Equal("K2iXfeHTRxNFbCPNQ3DC8w==", cipher);
        Assert.Equal("Form 100001", EncodingDecoding.Decrypt(cipher, "secret"));
        try { Assert.NotEqual("Form 100001", EncodingDecoding.Decrypt(cipher, "wrong")); }
        catch (CryptographicException) { }
        Assert.Equal("5d41402abc4b2a76b9719d911017c592", EncodingDecoding.CreateMD5("hello"));
    }
}
