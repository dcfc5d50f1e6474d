namespace GarveRel.Search.AdManagement.AccountManagement
{
    /// <summary>
    /// Reports how far a file encryption or decryption has got: value (bytes done) within
    /// min..max (0..file length, scaled to fit an int).
    /// </summary>
    public delegate void CryptoProgressCallBack(int min, int max, int value);
}
