/*
 * Holds a fixed table of text values and hands each one out through its own static accessor. The
 * static constructor fills `data` with a masked byte table and unmasks it in place. Each accessor
 * checks its own element of `cache`. If that element is still null, the accessor calls `Decode`
 * with its slot, a start offset and a byte length. `Decode` turns that stretch of `data` into a
 * UTF-8 string and stores it in the slot, so each string is built at most once per slot until it
 * is cached.
 */
namespace a;
using System.Runtime.InteropServices;
using System.Text;

[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class f
{
    /// <summary>
    /// Masked bytes until the static constructor's loop runs, and the unmasked UTF-8 text of every
    /// slot after that. The slots sit back to back: slot 0 starts at offset 0 and slot 226 ends at
    /// index 2986, the last of the array's 2987 bytes. Accessors read it only through `Decode`,
    /// never by direct indexing.
    /// </summary>
    internal static byte[] data;

    /// <summary>
    /// One entry per accessor, indexed by slot number 0 to 226. An entry stays null until its
    /// accessor first calls `Decode`. A null entry is what makes the accessor decode again.
    /// </summary>
    internal static string[] cache;
    /// <summary>
    /// The runtime runs this once, before any accessor or field of the class is first used. Every
    /// call to `Decode` therefore sees bytes that are already unmasked.
    /// </summary>
    static f()
    {
        // The size 227 must equal the number of accessors, since the highest slot any accessor
        // passes is 226. A slot number outside 0..226 would throw IndexOutOfRangeException in the
        // accessor's null check.
        cache = new string[227];
        // These values are stored masked. They become usable text only after the loop below XORs
        // each one with its index and with 170.
        data = new byte[]
        {
          (byte) 222,
          (byte) 206,
          (byte) 208,
          (byte) 221,
          (byte) 204,
          (byte) 192,
          (byte) 212,
          (byte) 206,
          (byte) 205,
          (byte) 206,
          (byte) 194,
          (byte) 206,
          (byte) 196,
          (byte) 200,
          (byte) 220,
          (byte) 198,
          (byte) 210,
          (byte) 222,
          (byte) 219,
          (byte) 210,
          (byte) 220,
          (byte) 208,
          (byte) 196,
          (byte) 233,
          (byte) 215,
          (byte) 203,
          (byte) 196,
          (byte) 243,
          (byte) 217,
          (byte) 207,
          (byte) 228,
          (byte) 112,
          (byte) 37,
          (byte) 253,
          (byte) 231,
          (byte) 237,
          (byte) 224,
          (byte) 76,
          (byte) 33,
          (byte) 173,
          (byte) 234,
          (byte) 236,
          (byte) 228,
          (byte) 239,
          (byte) 233,
          (byte) 243,
          (byte) 229,
          (byte) 191,
          (byte) 186,
          (byte) 167,
          (byte) 213,
          (byte) 216,
          (byte) 205,
          (byte) 204,
          (byte) 162,
          (byte) 189,
          (byte) 174,
          (byte) 197,
          (byte) 223,
          (byte) 221,
          (byte) 195,
          (byte) 218,
          (byte) 209,
          (byte) 171,
          (byte) 202,
          (byte) 215,
          (byte) 169,
          (byte) 187,
          (byte) 171,
          (byte) 174,
          (byte) 210,
          (byte) 209,
          (byte) 173,
          (byte) 183,
          (byte) 168,
          (byte) 164,
          (byte) 180,
          (byte) 217,
          (byte) 216,
          (byte) 168,
          (byte) 187,
          (byte) 168,
          (byte) 171,
          (byte) 199,
          (byte) 222,
          (byte) 195,
          (byte) 170,
          (byte) 178,
          (byte) 190,
          (byte) 166,
          (byte) 189,
          (byte) 180,
          (byte) 200,
          (byte) 215,
          (byte) 200,
          (byte) 180,
          (byte) 152,
          (byte) 142,
          (byte) 137,
          (byte) 173,
          (byte) 175,
          (byte) 187,
          (byte) 169,
          (byte) 185,
          (byte) 171,
          (byte) 174,
          (byte) 165,
          (byte) 177,
          (byte) 175,
          (byte) 164,
          (byte) 175,
          (byte) 160,
          (byte) 168,
          (byte) 234,
          (byte) 238,
          (byte) 233,
          (byte) 239,
          (byte) 239,
          (byte) 237,
          (byte) 237,
          (byte) 227,
          (byte) 170,
          (byte) 169,
          (byte) 168,
          (byte) 175,
          (byte) 154,
          (byte) 153,
          (byte) 177,
          (byte) 78,
          (byte) 72,
          (byte) 64,
          (byte) 80,
          (byte) 76,
          (byte) 78,
          (byte) 12,
          (byte) 87,
          (byte) 225,
          (byte) 130,
          (byte) 80,
          (byte) 72,
          (byte) 85,
          (byte) 82,
          (byte) 4,
          (byte) 65,
          (byte) 85,
          (byte) 27,
          (byte) 87,
          (byte) 79,
          (byte) 82,
          (byte) 252,
          (byte) 157,
          (byte) 89,
          (byte) 83,
          (byte) 80,
          (byte) 243,
          (byte) 156,
          (byte) 94,
          (byte) 88,
          (byte) 20,
          (byte) 69,
          (byte) 120,
          (byte) 125,
          (byte) 99,
          (byte) 124,
          (byte) 46,
          (byte) 84,
          (byte) 81,
          (byte) 45,
          (byte) 47,
          (byte) 35,
          (byte) 112,
          (byte) 110,
          (byte) 118,
          (byte) 110,
          (byte) 119,
          (byte) 63,
          (byte) 58,
          (byte) 22,
          (byte) 18,
          (byte) 37,
          (byte) 83,
          (byte) 94,
          (byte) 79,
          (byte) 78,
          (byte) 44,
          (byte) 51,
          (byte) 44,
          (byte) 71,
          (byte) 89,
          (byte) 91,
          (byte) 65,
          (byte) 88,
          (byte) 47,
          (byte) 85,
          (byte) 12,
          (byte) 13,
          (byte) 64,
          (byte) 34,
          (byte) 33,
          (byte) 67,
          (byte) 27,
          (byte) 26,
          (byte) 25,
          (byte) 24,
          (byte) 86,
          (byte) 86,
          (byte) 7,
          (byte) 13,
          (byte) 3,
          (byte) 25,
          (byte) 25,
          (byte) 89,
          (byte) 186,
          (byte) 242,
          (byte) 8,
          (byte) 24,
          (byte) 28,
          (byte) 176,
          (byte) 221,
          (byte) 81,
          (byte) 12,
          (byte) 87,
          (byte) 27,
          (byte) 3,
          (byte) 38,
          (byte) 136,
          (byte) 233,
          (byte) 45,
          (byte) 47,
          (byte) 44,
          (byte) 143,
          (byte) 224,
          (byte) 42,
          (byte) 44,
          (byte) 96,
          (byte) 49,
          (byte) 52,
          (byte) 49,
          (byte) 47,
          (byte) 48,
          (byte) 122,
          (byte) 0,
          (byte) 11,
          (byte) 28,
          (byte) 18,
          (byte) 26,
          (byte) 31,
          (byte) 9,
          (byte) 114,
          (byte) 121,
          (byte) 112,
          (byte) 23,
          (byte) 4,
          (byte) 24,
          (byte) 25,
          (byte) 117,
          (byte) 232,
          (byte) 202,
          (byte) 219,
          (byte) 204,
          (byte) 237,
          (byte) 192,
          (byte) 192,
          (byte) 216,
          (byte) 207,
          (byte) 205,
          (byte) 238,
          (byte) 192,
          (byte) 203,
          (byte) 194,
          (byte) 224,
          (byte) 196,
          (byte) 206,
          (byte) 218,
          (byte) 236,
          (byte) 192,
          (byte) 206,
          (byte) 218,
          (byte) 146,
          (byte) 254,
          (byte) 221,
          (byte) 223,
          (byte) 197,
          (byte) 220,
          (byte) 216,
          (byte) 228,
          (byte) 221,
          (byte) 207,
          (byte) 239,
          (byte) 205,
          (byte) 233,
          (byte) 229,
          (byte) 253,
          (byte) 234,
          (byte) 194,
          (byte) 195,
          (byte) 231,
          (byte) 205,
          (byte) 239,
          (byte) 213,
          (byte) 244,
          (byte) 242,
          (byte) 225,
          (byte) 196,
          (byte) 219,
          (byte) 245,
          (byte) 247,
          (byte) 192,
          (byte) 199,
          (byte) 250,
          (byte) 239,
          (byte) 176,
          (byte) 233,
          (byte) 163,
          (byte) 237,
          (byte) 190,
          (byte) 197,
          (byte) 230,
          (byte) 248,
          (byte) 209,
          (byte) 136,
          (byte) 191,
          (byte) 145,
          (byte) 153,
          (byte) 139,
          (byte) 207,
          (byte) 183,
          (byte) 150,
          (byte) 211,
          (byte) 158,
          (byte) 189,
          (byte) 193,
          (byte) 133,
          (byte) 136,
          (byte) 138,
          (byte) 147,
          (byte) 159,
          (byte) 137,
          (byte) 139,
          (byte) 144,
          (byte) 145,
          (byte) 145,
          (byte) 220,
          (byte) 147,
          (byte) 157,
          (byte) 135,
          (byte) 208,
          (byte) 130,
          (byte) 131,
          (byte) 135,
          (byte) 132,
          (byte) 154,
          (byte) 184,
          (byte) 191,
          (byte) 173,
          (byte) 173,
          (byte) 138,
          (byte) 173,
          (byte) 136,
          (byte) 172,
          (byte) 182,
          (byte) 162,
          (byte) 238,
          (byte) 134,
          (byte) 163,
          (byte) 179,
          (byte) 128,
          (byte) 164,
          (byte) 174,
          (byte) 186,
          (byte) 140,
          (byte) 184,
          (byte) 188,
          (byte) 179,
          (byte) 185,
          (byte) 153,
          (byte) 176,
          (byte) 151,
          (byte) 177,
          (byte) 165,
          (byte) 183,
          (byte) 249,
          (byte) 147,
          (byte) 176,
          (byte) 94,
          (byte) 111,
          (byte) 73,
          (byte) 93,
          (byte) 79,
          (byte) 123,
          (byte) 77,
          (byte) 79,
          (byte) 78,
          (byte) 70,
          (byte) 13,
          (byte) 116,
          (byte) 72,
          (byte) 78,
          (byte) 73,
          (byte) 85,
          (byte) 86,
          (byte) 94,
          (byte) 85,
          (byte) 92,
          (byte) 80,
          (byte) 75,
          (byte) 89,
          (byte) 89,
          (byte) 18,
          (byte) 119,
          (byte) 82,
          (byte) 114,
          (byte) 89,
          (byte) 89,
          (byte) 90,
          (byte) 80,
          (byte) 105,
          (byte) 127,
          (byte) 97,
          (byte) 102,
          (byte) 96,
          (byte) 47,
          (byte) 120,
          (byte) 116,
          (byte) 114,
          (byte) 102,
          (byte) 58,
          (byte) 33,
          (byte) 85,
          (byte) 86,
          (byte) 72,
          (byte) 86,
          (byte) 127,
          (byte) 105,
          (byte) 110,
          (byte) 124,
          (byte) 108,
          (byte) 76,
          (byte) 121,
          (byte) 111,
          (byte) 100,
          (byte) 118,
          (byte) 98,
          (byte) 66,
          (byte) 111,
          (byte) 100,
          (byte) 96,
          (byte) 112,
          (byte) 7,
          (byte) 47,
          (byte) 42,
          (byte) 13,
          (byte) 10,
          (byte) 66,
          (byte) 21,
          (byte) 20,
          (byte) 27,
          (byte) 26,
          (byte) 63,
          (byte) 44,
          (byte) 43,
          (byte) 42,
          (byte) 94,
          (byte) 1,
          (byte) 30,
          (byte) 31,
          (byte) 87,
          (byte) 0,
          (byte) 7,
          (byte) 82,
          (byte) 49,
          (byte) 48,
          (byte) 54,
          (byte) 17,
          (byte) 52,
          (byte) 16,
          (byte) 2,
          (byte) 22,
          (byte) 55,
          (byte) 26,
          (byte) 36,
          (byte) 37,
          (byte) 45,
          (byte) 42,
          (byte) 58,
          (byte) 60,
          (byte) 41,
          (byte) 57,
          (byte) 54,
          (byte) 42,
          (byte) 46,
          (byte) 38,
          (byte) 25,
          (byte) 50,
          (byte) 55,
          (byte) 32,
          (byte) 46,
          (byte) 47,
          (byte) 49,
          (byte) 55,
          (byte) 57,
          (byte) 0,
          (byte) 44,
          (byte) 1,
          (byte) 58,
          (byte) 54,
          (byte) 35,
          (byte) 61,
          (byte) 57,
          (byte) 119,
          (byte) 58,
          (byte) 48,
          (byte) 200,
          (byte) 210,
          (byte) 196,
          (byte) 198,
          (byte) 142,
          (byte) 193,
          (byte) 197,
          (byte) 198,
          (byte) 198,
          (byte) 218,
          (byte) 128,
          (byte) 219,
          (byte) 199,
          (byte) 195,
          (byte) 103,
          (byte) 4,
          (byte) 212,
          (byte) 212,
          (byte) 228,
          (byte) 202,
          (byte) 219,
          (byte) 203,
          (byte) 200,
          (byte) 212,
          (byte) 220,
          (byte) 212,
          (byte) 239,
          (byte) 213,
          (byte) 230,
          (byte) 114,
          (byte) 45,
          (byte) 208,
          (byte) 225,
          (byte) 249,
          (byte) 231,
          (byte) 77,
          (byte) 3,
          (byte) 234,
          (byte) 226,
          (byte) 173,
          (byte) 242,
          (byte) 236,
          (byte) 68,
          (byte) 12,
          (byte) 227,
          (byte) 243,
          (byte) 164,
          (byte) 245,
          (byte) 245,
          (byte) 240,
          (byte) 237,
          (byte) 234,
          (byte) 91,
          (byte) 48,
          (byte) 188,
          (byte) 242,
          (byte) 178,
          (byte) 227,
          (byte) 85,
          (byte) 8,
          (byte) 255,
          (byte) 255,
          (byte) 248,
          (byte) 86,
          (byte) 75,
          (byte) 46,
          (byte) 73,
          (byte) 140,
          (byte) 128,
          (byte) 44,
          (byte) 65,
          (byte) 190,
          (byte) 179,
          (byte) 175,
          (byte) 192,
          (byte) 141,
          (byte) 137,
          (byte) 128,
          (byte) 141,
          (byte) 139,
          (byte) 138,
          (byte) 62,
          (byte) 97,
          (byte) 144,
          (byte) 150,
          (byte) 147,
          (byte) 63,
          (byte) 92,
          (byte) 55,
          (byte) 82,
          (byte) 149,
          (byte) 159,
          (byte) 53,
          (byte) 90,
          (byte) 212,
          (byte) 143,
          (byte) 184,
          (byte) 190,
          (byte) 13,
          (byte) 104,
          (byte) 171,
          (byte) 161,
          (byte) 163,
          (byte) 237,
          (byte) 183,
          (byte) 6,
          (byte) 126,
          (byte) 168,
          (byte) 176,
          (byte) 166,
          (byte) 176,
          (byte) 160,
          (byte) 182,
          (byte) 190,
          (byte) 181,
          (byte) 162,
          (byte) 235,
          (byte) 162,
          (byte) 143,
          (byte) 152,
          (byte) 128,
          (byte) 133,
          (byte) 149,
          (byte) 131,
          (byte) 235,
          (byte) 172,
          (byte) 228,
          (byte) 168,
          (byte) 17,
          (byte) 11,
          (byte) 108,
          (byte) 104,
          (byte) 122,
          (byte) 110,
          (byte) 110,
          (byte) 108,
          (byte) 113,
          (byte) 102,
          (byte) 29,
          (byte) 90,
          (byte) 23,
          (byte) 90,
          (byte) 31,
          (byte) 5,
          (byte) 111,
          (byte) 114,
          (byte) 124,
          (byte) 4,
          (byte) 69,
          (byte) 13,
          (byte) 65,
          (byte) 6,
          (byte) 18,
          (byte) 99,
          (byte) 103,
          (byte) 117,
          (byte) 11,
          (byte) 76,
          (byte) 7,
          (byte) 72,
          (byte) 49,
          (byte) 43,
          (byte) 73,
          (byte) 89,
          (byte) 94,
          (byte) 50,
          (byte) 119,
          (byte) 57,
          (byte) 127,
          (byte) 64,
          (byte) 65,
          (byte) 69,
          (byte) 85,
          (byte) 39,
          (byte) 104,
          (byte) 108,
          (byte) 116,
          (byte) 112,
          (byte) 104,
          (byte) 220,
          (byte) 135,
          (byte) 118,
          (byte) 108,
          (byte) 114,
          (byte) 120,
          (byte) 118,
          (byte) 126,
          (byte) 210,
          (byte) 187,
          (byte) 55,
          (byte) 127,
          (byte) 53,
          (byte) 25,
          (byte) 14,
          (byte) 26,
          (byte) 31,
          (byte) 11,
          (byte) 29,
          (byte) 25,
          (byte) 77,
          (byte) 76,
          (byte) 77,
          (byte) 78,
          (byte) 50,
          (byte) 23,
          (byte) 11,
          (byte) 33,
          (byte) 29,
          (byte) 25,
          (byte) 30,
          (byte) 8,
          (byte) 13,
          (byte) 23,
          (byte) 16,
          (byte) 18,
          (byte) 112,
          (byte) 120,
          (byte) 126,
          (byte) 122,
          (byte) 34,
          (byte) 19,
          (byte) 5,
          (byte) 2,
          (byte) 16,
          (byte) 56,
          (byte) 113,
          (byte) 104,
          (byte) 50,
          (byte) 126,
          (byte) 50,
          (byte) 65,
          (byte) 71,
          (byte) 6,
          (byte) 34,
          (byte) 52,
          (byte) 32,
          (byte) 36,
          (byte) 132,
          (byte) 229,
          (byte) 63,
          (byte) 63,
          (byte) 97,
          (byte) 120,
          (byte) 34,
          (byte) 111,
          (byte) 34,
          (byte) 81,
          (byte) 87,
          (byte) 24,
          (byte) 62,
          (byte) 147,
          (byte) 248,
          (byte) 56,
          (byte) 56,
          (byte) 110,
          (byte) 117,
          (byte) 209,
          (byte) 153,
          (byte) 213,
          (byte) 234,
          (byte) 198,
          (byte) 214,
          (byte) 206,
          (byte) 204,
          (byte) 130,
          (byte) 211,
          (byte) 101,
          (byte) 56,
          (byte) 207,
          (byte) 207,
          (byte) 200,
          (byte) 102,
          (byte) 27,
          (byte) 126,
          (byte) 25,
          (byte) 220,
          (byte) 208,
          (byte) 124,
          (byte) 17,
          (byte) 157,
          (byte) 217,
          (byte) 147,
          (byte) 195,
          (byte) 212,
          (byte) 196,
          (byte) 193,
          (byte) 209,
          (byte) 199,
          (byte) 255,
          (byte) 200,
          (byte) 224,
          (byte) 240,
          (byte) 236,
          (byte) 238,
          (byte) 247,
          (byte) 189,
          (byte) 184,
          (byte) 199,
          (byte) 179,
          (byte) 252,
          (byte) 200,
          (byte) 210,
          (byte) 200,
          (byte) 201,
          (byte) 254,
          (byte) 249,
          (byte) 246,
          (byte) 236,
          (byte) 242,
          (byte) 243,
          (byte) 242,
          (byte) 232,
          (byte) 254,
          (byte) 255,
          (byte) 243,
          (byte) 249,
          (byte) 247,
          (byte) 229,
          (byte) 231,
          (byte) 225,
          (byte) 152,
          (byte) 130,
          (byte) 134,
          (byte) 142,
          (byte) 140,
          (byte) 128,
          (byte) 131,
          (byte) 129,
          (byte) 135,
          (byte) 130,
          (byte) 142,
          (byte) 133,
          (byte) 135,
          (byte) 147,
          (byte) 129,
          (byte) 145,
          (byte) 147,
          (byte) 150,
          (byte) 157,
          (byte) 222,
          (byte) 217,
          (byte) 216,
          (byte) 219,
          (byte) 214,
          (byte) 177,
          (byte) 187,
          (byte) 177,
          (byte) 163,
          (byte) 222,
          (byte) 198,
          (byte) 199,
          (byte) 220,
          (byte) 225,
          (byte) 136,
          (byte) 128,
          (byte) 136,
          (byte) 156,
          (byte) 231,
          (byte) 253,
          (byte) 253,
          (byte) 235,
          (byte) 232,
          (byte) 226,
          (byte) 186,
          (byte) 246,
          (byte) 186,
          (byte) 230,
          (byte) 231,
          (byte) 134,
          (byte) 249,
          (byte) 250,
          (byte) 242,
          (byte) 157,
          (byte) 151,
          (byte) 157,
          (byte) 143,
          (byte) 250,
          (byte) 226,
          (byte) 227,
          (byte) 248,
          (byte) 253,
          (byte) 148,
          (byte) 156,
          (byte) 148,
          (byte) 120,
          (byte) 3,
          (byte) 25,
          (byte) 25,
          (byte) 7,
          (byte) 4,
          (byte) 14,
          (byte) 10,
          (byte) 89,
          (byte) 19,
          (byte) 26,
          (byte) 88,
          (byte) 95,
          (byte) 94,
          (byte) 93,
          (byte) 8,
          (byte) 119,
          (byte) 118,
          (byte) 21,
          (byte) 93,
          (byte) 90,
          (byte) 31,
          (byte) 116,
          (byte) 117,
          (byte) 8,
          (byte) 94,
          (byte) 93,
          (byte) 11,
          (byte) 69,
          (byte) 68,
          (byte) 73,
          (byte) 18,
          (byte) 73,
          (byte) 68,
          (byte) 70,
          (byte) 95,
          (byte) 75,
          (byte) 93,
          (byte) 88,
          (byte) 45,
          (byte) 42,
          (byte) 71,
          (byte) 65,
          (byte) 85,
          (byte) 67,
          (byte) 83,
          (byte) 77,
          (byte) 72,
          (byte) 95,
          (byte) 55,
          (byte) 56,
          (byte) 62,
          (byte) 101,
          (byte) 47,
          (byte) 38,
          (byte) 100,
          (byte) 107,
          (byte) 106,
          (byte) 105,
          (byte) 60,
          (byte) 91,
          (byte) 90,
          (byte) 57,
          (byte) 113,
          (byte) 14,
          (byte) 75,
          (byte) 32,
          (byte) 33,
          (byte) 84,
          (byte) 2,
          (byte) 1,
          (byte) 87,
          (byte) 17,
          (byte) 16,
          (byte) 78,
          (byte) 7,
          (byte) 0,
          (byte) 1,
          (byte) 25,
          (byte) 66,
          (byte) 86,
          (byte) 91,
          (byte) 73,
          (byte) 75,
          (byte) 78,
          (byte) 86,
          (byte) 80,
          (byte) 34,
          (byte) 45,
          (byte) 95,
          (byte) 80,
          (byte) 56,
          (byte) 56,
          (byte) 36,
          (byte) 49,
          (byte) 39,
          (byte) 30,
          (byte) 107,
          (byte) 1,
          (byte) 7,
          (byte) 26,
          (byte) 0,
          (byte) 108,
          (byte) 54,
          (byte) 114,
          (byte) 62,
          (byte) 96,
          (byte) 105,
          (byte) 61,
          (byte) 118,
          (byte) 57,
          (byte) 108,
          (byte) 122,
          (byte) 13,
          (byte) 25,
          (byte) 21,
          (byte) 11,
          (byte) 26,
          (byte) 15,
          (byte) 125,
          (byte) 122,
          (byte) 40,
          (byte) 98,
          (byte) 44,
          (byte) 127,
          (byte) 30,
          (byte) 58,
          (byte) 38,
          (byte) 207,
          (byte) 217,
          (byte) 220,
          (byte) 237,
          (byte) 207,
          (byte) 219,
          (byte) 205,
          (byte) 254,
          (byte) 231,
          (byte) 239,
          (byte) 229,
          (byte) 226,
          (byte) 242,
          (byte) 135,
          (byte) 192,
          (byte) 196,
          (byte) 206,
          (byte) 218,
          (byte) 231,
          (byte) 205,
          (byte) 199,
          (byte) 207,
          (byte) 217,
          (byte) 145,
          (byte) 146,
          (byte) 218,
          (byte) 195,
          (byte) 238,
          (byte) 216,
          (byte) 194,
          (byte) 216,
          (byte) 217,
          (byte) 235,
          (byte) 233,
          (byte) 228,
          (byte) 236,
          (byte) 162,
          (byte) 236,
          (byte) 228,
          (byte) 236,
          (byte) 240,
          (byte) 226,
          (byte) 227,
          (byte) 245,
          (byte) 227,
          (byte) 245,
          (byte) 219,
          (byte) 232,
          (byte) 251,
          (byte) 227,
          (byte) 241,
          (byte) 244,
          (byte) 235,
          (byte) 242,
          (byte) 195,
          (byte) 241,
          (byte) 247,
          (byte) 253,
          (byte) 247,
          (byte) 229,
          (byte) 254,
          (byte) 183,
          (byte) 210,
          (byte) 199,
          (byte) 165,
          (byte) 166,
          (byte) 200,
          (byte) 128,
          (byte) 128,
          (byte) 137,
          (byte) 131,
          (byte) 159,
          (byte) 143,
          (byte) 130,
          (byte) 148,
          (byte) 136,
          (byte) 137,
          (byte) 137,
          (byte) 187,
          (byte) 150,
          (byte) 153,
          (byte) 147,
          (byte) 157,
          (byte) 148,
          (byte) 159,
          (byte) 209,
          (byte) 191,
          (byte) 178,
          (byte) 190,
          (byte) 166,
          (byte) 189,
          (byte) 191,
          (byte) 165,
          (byte) 215,
          (byte) 163,
          (byte) 189,
          (byte) 143,
          (byte) 153,
          (byte) 141,
          (byte) 233,
          (byte) 186,
          (byte) 174,
          (byte) 174,
          (byte) 161,
          (byte) 167,
          (byte) 156,
          (byte) 174,
          (byte) 160,
          (byte) 171,
          (byte) 162,
          (byte) 228,
          (byte) 137,
          (byte) 147,
          (byte) 144,
          (byte) 157,
          (byte) 249,
          (byte) 249,
          (byte) 164,
          (byte) 236,
          (byte) 160,
          (byte) 245,
          (byte) 243,
          (byte) 145,
          (byte) 159,
          (byte) 146,
          (byte) 247,
          (byte) 183,
          (byte) 186,
          (byte) 70,
          (byte) 94,
          (byte) 69,
          (byte) 71,
          (byte) 113,
          (byte) 65,
          (byte) 77,
          (byte) 64,
          (byte) 71,
          (byte) 3,
          (byte) 108,
          (byte) 104,
          (byte) 109,
          (byte) 98,
          (byte) 4,
          (byte) 2,
          (byte) 65,
          (byte) 10,
          (byte) 69,
          (byte) 30,
          (byte) 93,
          (byte) 87,
          (byte) 93,
          (byte) 79,
          (byte) 83,
          (byte) 80,
          (byte) 68,
          (byte) 84,
          (byte) 68,
          (byte) 104,
          (byte) 89,
          (byte) 84,
          (byte) 114,
          (byte) 98,
          (byte) 101,
          (byte) 124,
          (byte) 99,
          (byte) 80,
          (byte) 96,
          (byte) 104,
          (byte) 108,
          (byte) 100,
          (byte) 116,
          (byte) 105,
          (byte) 89,
          (byte) 88,
          (byte) 65,
          (byte) 119,
          (byte) 104,
          (byte) 87,
          (byte) 125,
          (byte) 111,
          (byte) 123,
          (byte) 115,
          (byte) 111,
          (byte) 120,
          (byte) 126,
          (byte) 118,
          (byte) 115,
          (byte) 101,
          (byte) 54,
          (byte) 84,
          (byte) 91,
          (byte) 64,
          (byte) 36,
          (byte) 63,
          (byte) 64,
          (byte) 7,
          (byte) 15,
          (byte) 2,
          (byte) 9,
          (byte) 68,
          (byte) 66,
          (byte) 5,
          (byte) 18,
          (byte) 14,
          (byte) 11,
          (byte) 71,
          (byte) 23,
          (byte) 28,
          (byte) 9,
          (byte) 85,
          (byte) 23,
          (byte) 27,
          (byte) 20,
          (byte) 26,
          (byte) 31,
          (byte) 9,
          (byte) 1,
          (byte) 83,
          (byte) 7,
          (byte) 25,
          (byte) 19,
          (byte) 5,
          (byte) 17,
          (byte) 85,
          (byte) 62,
          (byte) 50,
          (byte) 56,
          (byte) 44,
          (byte) 17,
          (byte) 43,
          (byte) 41,
          (byte) 62,
          (byte) 33,
          (byte) 99,
          (byte) 125,
          (byte) 97,
          (byte) 97,
          (byte) 20,
          (byte) 21,
          (byte) 9,
          (byte) 5,
          (byte) 8,
          (byte) 12,
          (byte) 22,
          (byte) 12,
          (byte) 26,
          (byte) 24,
          (byte) 2,
          (byte) 2,
          (byte) 1,
          (byte) 31,
          (byte) 18,
          (byte) 19,
          (byte) 19,
          (byte) 1,
          (byte) 7,
          (byte) 239,
          (byte) 140,
          (byte) 136,
          (byte) 232,
          (byte) 224,
          (byte) 235,
          (byte) 140,
          (byte) 195,
          (byte) 195,
          (byte) 206,
          (byte) 197,
          (byte) 129,
          (byte) 155,
          (byte) 128,
          (byte) 223,
          (byte) 149,
          (byte) 199,
          (byte) 156,
          (byte) 200,
          (byte) 203,
          (byte) 209,
          (byte) 220,
          (byte) 217,
          (byte) 217,
          (byte) 199,
          (byte) 193,
          (byte) 209,
          (byte) 145,
          (byte) 237,
          (byte) 204,
          (byte) 132,
          (byte) 200,
          (byte) 215,
          (byte) 171,
          (byte) 230,
          (byte) 232,
          (byte) 174,
          (byte) 252,
          (byte) 233,
          (byte) 255,
          (byte) 244,
          (byte) 230,
          (byte) 242,
          (byte) 244,
          (byte) 166,
          (byte) 233,
          (byte) 225,
          (byte) 224,
          (byte) 226,
          (byte) 242,
          (byte) 235,
          (byte) 237,
          (byte) 235,
          (byte) 245,
          (byte) 249,
          (byte) 220,
          (byte) 224,
          (byte) 248,
          (byte) 241,
          (byte) 255,
          (byte) 245,
          (byte) 242,
          (byte) 199,
          (byte) 236,
          (byte) 153,
          (byte) 159,
          (byte) 141,
          (byte) 132,
          (byte) 157,
          (byte) 176,
          (byte) 151,
          (byte) 221,
          (byte) 159,
          (byte) 188,
          (byte) 155,
          (byte) 208,
          (byte) 220,
          (byte) 158,
          (byte) 157,
          (byte) 156,
          (byte) 131,
          (byte) 214,
          (byte) 181,
          (byte) 180,
          (byte) 211,
          (byte) 155,
          (byte) 152,
          (byte) 128,
          (byte) 220,
          (byte) 159,
          (byte) 159,
          (byte) 150,
          (byte) 141,
          (byte) 199,
          (byte) 137,
          (byte) 252,
          (byte) 177,
          (byte) 250,
          (byte) 181,
          (byte) 192,
          (byte) 181,
          (byte) 253,
          (byte) 177,
          (byte) 192,
          (byte) 200,
          (byte) 186,
          (byte) 185,
          (byte) 184,
          (byte) 191,
          (byte) 234,
          (byte) 137,
          (byte) 136,
          (byte) 247,
          (byte) 191,
          (byte) 188,
          (byte) 249,
          (byte) 150,
          (byte) 151,
          (byte) 230,
          (byte) 176,
          (byte) 191,
          (byte) 233,
          (byte) 163,
          (byte) 162,
          (byte) 250,
          (byte) 177,
          (byte) 178,
          (byte) 179,
          (byte) 39,
          (byte) 33,
          (byte) 83,
          (byte) 25,
          (byte) 83,
          (byte) 38,
          (byte) 87,
          (byte) 28,
          (byte) 95,
          (byte) 42,
          (byte) 99,
          (byte) 105,
          (byte) 127,
          (byte) 101,
          (byte) 101,
          (byte) 5,
          (byte) 118,
          (byte) 116,
          (byte) 127,
          (byte) 118,
          (byte) 104,
          (byte) 252,
          (byte) 189,
          (byte) 115,
          (byte) 241,
          (byte) 190,
          (byte) 10,
          (byte) 17,
          (byte) 77,
          (byte) 5,
          (byte) 73,
          (byte) 26,
          (byte) 48,
          (byte) 43,
          (byte) 84,
          (byte) 114,
          (byte) 62,
          (byte) 114,
          (byte) 83,
          (byte) 118,
          (byte) 51,
          (byte) 126,
          (byte) 46,
          (byte) 109,
          (byte) 105,
          (byte) 96,
          (byte) 125,
          (byte) 124,
          (byte) 99,
          (byte) 98,
          (byte) 53,
          (byte) 84,
          (byte) 83,
          (byte) 50,
          (byte) 120,
          (byte) 121,
          (byte) 70,
          (byte) 86,
          (byte) 93,
          (byte) 65,
          (byte) 41,
          (byte) 57,
          (byte) 43,
          (byte) 59,
          (byte) 85,
          (byte) 16,
          (byte) 88,
          (byte) 20,
          (byte) 49,
          (byte) 44,
          (byte) 3,
          (byte) 1,
          (byte) 53,
          (byte) 10,
          (byte) 4,
          (byte) 21,
          (byte) 14,
          (byte) 28,
          (byte) 85,
          (byte) 95,
          (byte) 74,
          (byte) 75,
          (byte) 72,
          (byte) 4,
          (byte) 2,
          (byte) 32,
          (byte) 63,
          (byte) 18,
          (byte) 30,
          (byte) 58,
          (byte) 20,
          (byte) 9,
          (byte) 57,
          (byte) 5,
          (byte) 16,
          (byte) 16,
          (byte) 56,
          (byte) 20,
          (byte) 26,
          (byte) 38,
          (byte) 57,
          (byte) 7,
          (byte) 41,
          (byte) 44,
          (byte) 38,
          (byte) 38,
          (byte) 50,
          (byte) 50,
          (byte) 17,
          (byte) 46,
          (byte) 32,
          (byte) 49,
          (byte) 50,
          (byte) 58,
          (byte) 42,
          (byte) 50,
          (byte) 63,
          (byte) 49,
          (byte) 63,
          (byte) 56,
          (byte) 51,
          (byte) 33,
          (byte) 59,
          (byte) 48,
          (byte) 56,
          (byte) 52,
          (byte) 49,
          (byte) 100,
          (byte) 155,
          (byte) 154,
          (byte) 208,
          (byte) 155,
          (byte) 150,
          (byte) 206,
          (byte) 222,
          (byte) 198,
          (byte) 195,
          (byte) 205,
          (byte) 195,
          (byte) 196,
          (byte) 151,
          (byte) 149,
          (byte) 148,
          (byte) 221,
          (byte) 139,
          (byte) 137,
          (byte) 136,
          (byte) 216,
          (byte) 204,
          (byte) 212,
          (byte) 221,
          (byte) 211,
          (byte) 209,
          (byte) 214,
          (byte) 129,
          (byte) 132,
          (byte) 132,
          (byte) 207,
          (byte) 133,
          (byte) 128,
          (byte) 184,
          (byte) 234,
          (byte) 250,
          (byte) 226,
          (byte) 239,
          (byte) 225,
          (byte) 239,
          (byte) 232,
          (byte) 179,
          (byte) 181,
          (byte) 248,
          (byte) 176,
          (byte) 176,
          (byte) 230,
          (byte) 246,
          (byte) 238,
          (byte) 251,
          (byte) 245,
          (byte) 251,
          (byte) 252,
          (byte) 172,
          (byte) 175,
          (byte) 172,
          (byte) 229,
          (byte) 160,
          (byte) 163,
          (byte) 160,
          (byte) 240,
          (byte) 228,
          (byte) 252,
          (byte) 245,
          (byte) 251,
          (byte) 137,
          (byte) 142,
          (byte) 218,
          (byte) 217,
          (byte) 222,
          (byte) 151,
          (byte) 218,
          (byte) 221,
          (byte) 131,
          (byte) 145,
          (byte) 139,
          (byte) 128,
          (byte) 136,
          (byte) 132,
          (byte) 129,
          (byte) 214,
          (byte) 200,
          (byte) 131,
          (byte) 203,
          (byte) 203,
          (byte) 150,
          (byte) 144,
          (byte) 144,
          (byte) 148,
          (byte) 138,
          (byte) 146,
          (byte) 194,
          (byte) 192,
          (byte) 198,
          (byte) 143,
          (byte) 197,
          (byte) 199,
          (byte) 250,
          (byte) 229,
          (byte) 161,
          (byte) 167,
          (byte) 167,
          (byte) 242,
          (byte) 197,
          (byte) 137,
          (byte) 135,
          (byte) 129,
          (byte) 149,
          (byte) 134,
          (byte) 143,
          (byte) 137,
          (byte) 130,
          (byte) 138,
          (byte) 141,
          (byte) 154,
          (byte) 138,
          (byte) 151,
          (byte) 155,
          (byte) 141,
          (byte) 142,
          (byte) 146,
          (byte) 128,
          (byte) 157,
          (byte) 255,
          (byte) 144,
          (byte) 219,
          (byte) 221,
          (byte) 175,
          (byte) 229,
          (byte) 87,
          (byte) 34,
          (byte) 75,
          (byte) 65,
          (byte) 87,
          (byte) 77,
          (byte) 77,
          (byte) 13,
          (byte) 84,
          (byte) 70,
          (byte) 0,
          (byte) 85,
          (byte) 229,
          (byte) 159,
          (byte) 231,
          (byte) 136,
          (byte) 94,
          (byte) 248,
          (byte) 148,
          (byte) 25,
          (byte) 114,
          (byte) 80,
          (byte) 91,
          (byte) 90,
          (byte) 87,
          (byte) 65,
          (byte) 10,
          (byte) 17,
          (byte) 77,
          (byte) 6,
          (byte) 73,
          (byte) 78,
          (byte) 58,
          (byte) 118,
          (byte) 1,
          (byte) 114,
          (byte) 63,
          (byte) 114,
          (byte) 5,
          (byte) 118,
          (byte) 48,
          (byte) 126,
          (byte) 83,
          (byte) 112,
          (byte) 106,
          (byte) 84,
          (byte) 112,
          (byte) 106,
          (byte) 104,
          (byte) 126,
          (byte) 124,
          (byte) 73,
          (byte) 108,
          (byte) 112,
          (byte) 127,
          (byte) 120,
          (byte) 118,
          (byte) 102,
          (byte) 98,
          (byte) 116,
          (byte) 91,
          (byte) 118,
          (byte) 100,
          (byte) 101,
          (byte) 11,
          (byte) 9,
          (byte) 4,
          (byte) 12,
          (byte) 58,
          (byte) 14,
          (byte) 14,
          (byte) 1,
          (byte) 7,
          (byte) 161,
          (byte) 200,
          (byte) 163,
          (byte) 214,
          (byte) 92,
          (byte) 58,
          (byte) 111,
          (byte) 90,
          (byte) 85,
          (byte) 84,
          (byte) 67,
          (byte) 65,
          (byte) 94,
          (byte) 31,
          (byte) 21,
          (byte) 11,
          (byte) 17,
          (byte) 17,
          (byte) 81,
          (byte) 4,
          (byte) 24,
          (byte) 14,
          (byte) 17,
          (byte) 142,
          (byte) 208,
          (byte) 36,
          (byte) 44,
          (byte) 32,
          (byte) 140,
          (byte) 225,
          (byte) 109,
          (byte) 44,
          (byte) 34,
          (byte) 96,
          (byte) 132,
          (byte) 223,
          (byte) 132,
          (byte) 229,
          (byte) 33,
          (byte) 49,
          (byte) 34,
          (byte) 98,
          (byte) 121,
          (byte) 8,
          (byte) 156,
          (byte) 225,
          (byte) 53,
          (byte) 32,
          (byte) 50,
          (byte) 52,
          (byte) 40,
          (byte) 21,
          (byte) 63,
          (byte) 45,
          (byte) 55,
          (byte) 211,
          (byte) 197,
          (byte) 205,
          (byte) 192,
          (byte) 195,
          (byte) 223,
          (byte) 192,
          (byte) 200,
          (byte) 207,
          (byte) 198,
          (byte) 206,
          (byte) 213,
          (byte) 201,
          (byte) 209,
          (byte) 197,
          (byte) 203,
          (byte) 121,
          (byte) 18,
          (byte) 152,
          (byte) 201,
          (byte) 123,
          (byte) 38,
          (byte) 213,
          (byte) 120,
          (byte) 43,
          (byte) 210,
          (byte) 202,
          (byte) 212,
          (byte) 216,
          (byte) 116,
          (byte) 25,
          (byte) 149,
          (byte) 232,
          (byte) 234,
          (byte) 250,
          (byte) 255,
          (byte) 247,
          (byte) 175,
          (byte) 255,
          (byte) 249,
          (byte) 227,
          (byte) 247,
          (byte) 245,
          (byte) 242,
          (byte) 243,
          (byte) 189,
          (byte) 164,
          (byte) 254,
          (byte) 170,
          (byte) 230,
          (byte) 149,
          (byte) 147,
          (byte) 151,
          (byte) 178,
          (byte) 188,
          (byte) 230,
          (byte) 162,
          (byte) 238,
          (byte) 157,
          (byte) 155,
          (byte) 237,
          (byte) 167,
          (byte) 233,
          (byte) 175,
          (byte) 231,
          (byte) 225,
          (byte) 225,
          (byte) 196,
          (byte) 206,
          (byte) 148,
          (byte) 221,
          (byte) 144,
          (byte) 239,
          (byte) 233,
          (byte) 237,
          (byte) 235,
          (byte) 239,
          (byte) 202,
          (byte) 196,
          (byte) 182,
          (byte) 159,
          (byte) 143,
          (byte) 140,
          (byte) 144,
          (byte) 144,
          (byte) 152,
          (byte) 143,
          (byte) 174,
          (byte) 157,
          (byte) 149,
          (byte) 132,
          (byte) 134,
          (byte) 151,
          (byte) 133,
          (byte) 145,
          (byte) 169,
          (byte) 139,
          (byte) 185,
          (byte) 163,
          (byte) 168,
          (byte) 160,
          (byte) 172,
          (byte) 169,
          (byte) 158,
          (byte) 187,
          (byte) 176,
          (byte) 180,
          (byte) 164,
          (byte) 171,
          (byte) 180,
          (byte) 152,
          (byte) 150,
          (byte) 181,
          (byte) 189,
          (byte) 172,
          (byte) 174,
          (byte) 191,
          (byte) 173,
          (byte) 185,
          (byte) 129,
          (byte) 147,
          (byte) 161,
          (byte) 187,
          (byte) 176,
          (byte) 184,
          (byte) 180,
          (byte) 177,
          (byte) 248,
          (byte) 121,
          (byte) 82,
          (byte) 91,
          (byte) 93,
          (byte) 75,
          (byte) 66,
          (byte) 95,
          (byte) 113,
          (byte) 113,
          (byte) 76,
          (byte) 70,
          (byte) 85,
          (byte) 81,
          (byte) 70,
          (byte) 86,
          (byte) 64,
          (byte) 102,
          (byte) 120,
          (byte) 121,
          (byte) 125,
          (byte) 30,
          (byte) 108,
          (byte) 72,
          (byte) 72,
          (byte) 86,
          (byte) 90,
          (byte) 95,
          (byte) 109,
          (byte) 88,
          (byte) 82,
          (byte) 93,
          (byte) 88,
          (byte) 122,
          (byte) 103,
          (byte) 109,
          (byte) 100,
          (byte) 107,
          (byte) 97,
          (byte) 120,
          (byte) 98,
          (byte) 116,
          (byte) 98,
          (byte) 110,
          (byte) 194,
          (byte) 167,
          (byte) 39,
          (byte) 108,
          (byte) 106,
          (byte) 126,
          (byte) 117,
          (byte) 119,
          (byte) 109,
          (byte) 127,
          (byte) 63,
          (byte) 121,
          (byte) 115,
          (byte) 103,
          (byte) 126,
          (byte) 42,
          (byte) 49,
          (byte) 126,
          (byte) 99,
          (byte) 96,
          (byte) 101,
          (byte) 80,
          (byte) 68,
          (byte) 71,
          (byte) 45,
          (byte) 11,
          (byte) 28,
          (byte) 15,
          (byte) 31,
          (byte) 11,
          (byte) 19,
          (byte) 20,
          (byte) 8,
          (byte) 9,
          (byte) 9,
          (byte) 52,
          (byte) 10,
          (byte) 10,
          (byte) 18,
          (byte) 11,
          (byte) 52,
          (byte) 31,
          (byte) 17,
          (byte) 9,
          (byte) 27,
          (byte) 19,
          (byte) 16,
          (byte) 4,
          (byte) 4,
          (byte) 4,
          (byte) 18,
          (byte) 6,
          (byte) 35,
          (byte) 137,
          (byte) 246,
          (byte) 58,
          (byte) 38,
          (byte) 44,
          (byte) 44,
          (byte) 41,
          (byte) 29,
          (byte) 48,
          (byte) 44,
          (byte) 36,
          (byte) 52,
          (byte) 37,
          (byte) 51,
          (byte) 20,
          (byte) 55,
          (byte) 53,
          (byte) 63,
          (byte) 45,
          (byte) 50,
          (byte) 42,
          (byte) 11,
          (byte) 53,
          (byte) 41,
          (byte) 62,
          (byte) 54,
          (byte) 30,
          (byte) 146,
          (byte) 247,
          (byte) 45,
          (byte) 49,
          (byte) 35,
          (byte) 252,
          (byte) 206,
          (byte) 218,
          (byte) 218,
          (byte) 199,
          (byte) 192,
          (byte) 194,
          (byte) 251,
          (byte) 199,
          (byte) 209,
          (byte) 218,
          (byte) 196,
          (byte) 224,
          (byte) 206,
          (byte) 200,
          (byte) 192,
          (byte) 233,
          (byte) 212,
          (byte) 205,
          (byte) 219,
          (byte) 209,
          (byte) 205,
          (byte) 250,
          (byte) 210,
          (byte) 222,
          (byte) 215,
          (byte) 213,
          (byte) 195,
          (byte) 229,
          (byte) 219,
          (byte) 219,
          (byte) 112,
          (byte) 52,
          (byte) 224,
          (byte) 233,
          (byte) 200,
          (byte) 252,
          (byte) 228,
          (byte) 237,
          (byte) 227,
          (byte) 225,
          (byte) 230,
          (byte) 160,
          (byte) 210,
          (byte) 255,
          (byte) 244,
          (byte) 240,
          (byte) 224,
          (byte) 247,
          (byte) 232,
          (byte) 184,
          (byte) 218,
          (byte) 196,
          (byte) 191,
          (byte) 239,
          (byte) 179,
          (byte) 224,
          (byte) 189,
          (byte) 255,
          (byte) 191,
          (byte) 237,
          (byte) 167,
          (byte) 233,
          (byte) 175,
          (byte) 227,
          (byte) 144,
          (byte) 217,
          (byte) 148,
          (byte) 227,
          (byte) 229,
          (byte) 151,
          (byte) 221,
          (byte) 159,
          (byte) 217,
          (byte) 233,
          (byte) 154,
          (byte) 215,
          (byte) 154,
          (byte) 233,
          (byte) 239,
          (byte) 247,
          (byte) 241,
          (byte) 131,
          (byte) 201,
          (byte) 131,
          (byte) 197,
          (byte) 245,
          (byte) 134,
          (byte) 195,
          (byte) 142,
          (byte) 156,
          (byte) 158,
          (byte) 145,
          (byte) 152,
          (byte) 164,
          (byte) 156,
          (byte) 169,
          (byte) 191,
          (byte) 189,
          (byte) 187,
          (byte) 171,
          (byte) 141,
          (byte) 163,
          (byte) 181,
          (byte) 150,
          (byte) 162,
          (byte) 168,
          (byte) 174,
          (byte) 171,
          (byte) 166,
          (byte) 176,
          (byte) 160,
          (byte) 162,
          (byte) 175,
          (byte) 145,
          (byte) 183,
          (byte) 184,
          (byte) 176,
          (byte) 176,
          (byte) 180,
          (byte) 188,
          (byte) 184,
          (byte) 147,
          (byte) 190,
          (byte) 187,
          (byte) 167,
          (byte) 181,
          (byte) 187,
          (byte) 83,
          (byte) 92,
          (byte) 95,
          (byte) 94,
          (byte) 0,
          (byte) 78,
          (byte) 94,
          (byte) 70,
          (byte) 67,
          (byte) 77,
          (byte) 67,
          (byte) 68,
          (byte) 11,
          (byte) 84,
          (byte) 93,
          (byte) 86,
          (byte) 78,
          (byte) 94,
          (byte) 85,
          (byte) 74,
          (byte) 16,
          (byte) 92,
          (byte) 70,
          (byte) 81,
          (byte) 91,
          (byte) 93,
          (byte) 91,
          (byte) 121,
          (byte) 83,
          (byte) 91,
          (byte) 68,
          (byte) 81,
          (byte) 111,
          (byte) 120,
          (byte) 99,
          (byte) 97,
          (byte) 107,
          (byte) 99,
          (byte) 124,
          (byte) 105,
          (byte) 103,
          (byte) 112,
          (byte) 107,
          (byte) 47,
          (byte) 103,
          (byte) 117,
          (byte) 111,
          (byte) 100,
          (byte) 116,
          (byte) 120,
          (byte) 125,
          (byte) 52,
          (byte) 109,
          (byte) 102,
          (byte) 111,
          (byte) 105,
          (byte) 119,
          (byte) 126,
          (byte) 99,
          (byte) 63,
          (byte) 117,
          (byte) 109,
          (byte) 123,
          (byte) 126,
          (byte) 40,
          (byte) 30,
          (byte) 28,
          (byte) 29,
          (byte) 1,
          (byte) 1,
          (byte) 74,
          (byte) 34,
          (byte) 41,
          (byte) 34,
          (byte) 2,
          (byte) 14,
          (byte) 19,
          (byte) 19,
          (byte) 34,
          (byte) 10,
          (byte) 8,
          (byte) 22,
          (byte) 45,
          (byte) 41,
          (byte) 46,
          (byte) 58,
          (byte) 46,
          (byte) 46,
          (byte) 55,
          (byte) 63,
          (byte) 53,
          (byte) 50,
          (byte) 34,
          (byte) 87,
          (byte) 94,
          (byte) 85,
          (byte) 12,
          (byte) 25,
          (byte) 7,
          (byte) 4,
          (byte) 110,
          (byte) 103,
          (byte) 55,
          (byte) 125,
          (byte) 63,
          (byte) 106,
          (byte) 96,
          (byte) 0,
          (byte) 21,
          (byte) 103,
          (byte) 8,
          (byte) 42,
          (byte) 53,
          (byte) 48,
          (byte) 45,
          (byte) 41,
          (byte) 126,
          (byte) 8,
          (byte) 20,
          (byte) 24,
          (byte) 0,
          (byte) 22,
          (byte) 112,
          (byte) 97,
          (byte) 107,
          (byte) 102,
          (byte) 23,
          (byte) 6,
          (byte) 144,
          (byte) 194,
          (byte) 198,
          (byte) 200,
          (byte) 222,
          (byte) 223,
          (byte) 222,
          (byte) 194,
          (byte) 210,
          (byte) 209,
          (byte) 201,
          (byte) 192,
          (byte) 210,
          (byte) 194,
          (byte) 132,
          (byte) 200,
          (byte) 223,
          (byte) 207,
          (byte) 208,
          (byte) 214,
          (byte) 218,
          (byte) 159,
          (byte) 201,
          (byte) 206,
          (byte) 211,
          (byte) 212,
          (byte) 213,
          (byte) 202,
          (byte) 134,
          (byte) 202,
          (byte) 207,
          (byte) 132,
          (byte) 247,
          (byte) 218,
          (byte) 253,
          (byte) 236,
          (byte) 252,
          (byte) 246,
          (byte) 182,
          (byte) 173,
          (byte) 249,
          (byte) 179,
          (byte) 253,
          (byte) 140,
          (byte) 140,
          (byte) 138,
          (byte) 142,
          (byte) 214,
          (byte) 238,
          (byte) 250,
          (byte) 251,
          (byte) 242,
          (byte) 202,
          (byte) 237,
          (byte) 253,
          (byte) 254,
          (byte) 247,
          (byte) 169,
          (byte) 176,
          (byte) 234,
          (byte) 167,
          (byte) 234,
          (byte) 216,
          (byte) 250,
          (byte) 133,
          (byte) 128,
          (byte) 157,
          (byte) 153,
          (byte) 206,
          (byte) 137,
          (byte) 133,
          (byte) 129,
          (byte) 150,
          (byte) 134,
          (byte) 146,
          (byte) 193,
          (byte) 131,
          (byte) 149,
          (byte) 150,
          (byte) 138,
          (byte) 136,
          (byte) 128,
          (byte) 200,
          (byte) 132,
          (byte) 133,
          (byte) 207,
          (byte) 129,
          (byte) 210,
          (byte) 137,
          (byte) 194,
          (byte) 202,
          (byte) 193,
          (byte) 216,
          (byte) 199,
          (byte) 196,
          (byte) 136,
          (byte) 185,
          (byte) 144,
          (byte) 179,
          (byte) 249,
          (byte) 179,
          (byte) 146,
          (byte) 241,
          (byte) 182,
          (byte) 243,
          (byte) 190,
          (byte) 155,
          (byte) 186,
          (byte) 246,
          (byte) 186,
          (byte) 153,
          (byte) 251,
          (byte) 231,
          (byte) 160,
          (byte) 233,
          (byte) 164,
          (byte) 133,
          (byte) 164,
          (byte) 236,
          (byte) 160,
          (byte) 143,
          (byte) 239,
          (byte) 237,
          (byte) 170,
          (byte) 231,
          (byte) 170,
          (byte) 247,
          (byte) 174,
          (byte) 26,
          (byte) 17,
          (byte) 81,
          (byte) 80,
          (byte) 87,
          (byte) 86,
          (byte) 1,
          (byte) 96,
          (byte) 111,
          (byte) 14,
          (byte) 68,
          (byte) 69,
          (byte) 91,
          (byte) 4,
          (byte) 14,
          (byte) 126,
          (byte) 65,
          (byte) 11,
          (byte) 69,
          (byte) 100,
          (byte) 69,
          (byte) 15,
          (byte) 65,
          (byte) 21,
          (byte) 73,
          (byte) 2,
          (byte) 77,
          (byte) 24,
          (byte) 109,
          (byte) 76,
          (byte) 4,
          (byte) 72,
          (byte) 87,
          (byte) 43,
          (byte) 68,
          (byte) 64,
          (byte) 69,
          (byte) 74,
          (byte) 44,
          (byte) 118,
          (byte) 51,
          (byte) 126,
          (byte) 40,
          (byte) 90,
          (byte) 125,
          (byte) 55,
          (byte) 121,
          (byte) 88,
          (byte) 58,
          (byte) 87,
          (byte) 81,
          (byte) 82,
          (byte) 91,
          (byte) 63,
          (byte) 103,
          (byte) 44,
          (byte) 111,
          (byte) 51,
          (byte) 95,
          (byte) 67,
          (byte) 54,
          (byte) 76,
          (byte) 111,
          (byte) 37,
          (byte) 23,
          (byte) 54,
          (byte) 72,
          (byte) 37,
          (byte) 39,
          (byte) 36,
          (byte) 41,
          (byte) 77,
          (byte) 25,
          (byte) 81,
          (byte) 29,
          (byte) 72,
          (byte) 70,
          (byte) 38,
          (byte) 42,
          (byte) 33,
          (byte) 90,
          (byte) 91,
          (byte) 47,
          (byte) 49,
          (byte) 59,
          (byte) 45,
          (byte) 57,
          (byte) 93,
          (byte) 45,
          (byte) 55,
          (byte) 17,
          (byte) 5,
          (byte) 23,
          (byte) 48,
          (byte) 6,
          (byte) 28,
          (byte) 46,
          (byte) 29,
          (byte) 33,
          (byte) 44,
          (byte) 57,
          (byte) 16,
          (byte) 31,
          (byte) 57,
          (byte) 35,
          (byte) 55,
          (byte) 53,
          (byte) 50,
          (byte) 21,
          (byte) 51,
          (byte) 54,
          (byte) 44,
          (byte) 42,
          (byte) 40,
          (byte) 44,
          (byte) 56,
          (byte) 42,
          (byte) 42,
          (byte) 47,
          (byte) 14,
          (byte) 38,
          (byte) 33,
          (byte) 57,
          (byte) 33,
          (byte) 103,
          (byte) 36,
          (byte) 32,
          (byte) 52,
          (byte) 222,
          (byte) 222,
          (byte) 219,
          (byte) 229,
          (byte) 207,
          (byte) 205,
          (byte) 201,
          (byte) 193,
          (byte) 147,
          (byte) 192,
          (byte) 207,
          (byte) 207,
          (byte) 210,
          (byte) 194,
          (byte) 220,
          (byte) 209,
          (byte) 247,
          (byte) 222,
          (byte) 214,
          (byte) 204,
          (byte) 237,
          (byte) 203,
          (byte) 206,
          (byte) 212,
          (byte) 194,
          (byte) 222,
          (byte) 213,
          (byte) 223,
          (byte) 195,
          (byte) 232,
          (byte) 198,
          (byte) 208,
          (byte) 249,
          (byte) 238,
          (byte) 252,
          (byte) 197,
          (byte) 239,
          (byte) 246,
          (byte) 227,
          (byte) 248,
          (byte) 246,
          (byte) 209,
          (byte) 229,
          (byte) 242,
          (byte) 227,
          (byte) 243,
          (byte) 246,
          (byte) 224,
          (byte) 238,
          (byte) 238,
          (byte) 234,
          (byte) 247,
          (byte) 237,
          (byte) 191,
          (byte) 255,
          (byte) 242,
          (byte) 254,
          (byte) 230,
          (byte) 253,
          (byte) 226,
          (byte) 182,
          (byte) 224,
          (byte) 253,
          (byte) 241,
          (byte) 158,
          (byte) 131,
          (byte) 155,
          (byte) 201,
          (byte) 143,
          (byte) 129,
          (byte) 136,
          (byte) 205,
          (byte) 139,
          (byte) 141,
          (byte) 132,
          (byte) 132,
          (byte) 158,
          (byte) 130,
          (byte) 151,
          (byte) 197,
          (byte) 142,
          (byte) 148,
          (byte) 216,
          (byte) 157,
          (byte) 155,
          (byte) 153,
          (byte) 157,
          (byte) 136,
          (byte) 158,
          (byte) 135,
          (byte) 208,
          (byte) 135,
          (byte) 151,
          (byte) 155,
          (byte) 129,
          (byte) 144,
          (byte) 185,
          (byte) 135,
          (byte) 167,
          (byte) 166,
          (byte) 165,
          (byte) 186,
          (byte) 188,
          (byte) 175,
          (byte) 183,
          (byte) 183,
          (byte) 180,
          (byte) 174,
          (byte) 168,
          (byte) 136,
          (byte) 175,
          (byte) 138,
          (byte) 145,
          (byte) 175,
          (byte) 189,
          (byte) 161,
          (byte) 170,
          (byte) 157,
          (byte) 179,
          (byte) 165,
          (byte) 141,
          (byte) 158,
          (byte) 163,
          (byte) 182,
          (byte) 155,
          (byte) 164,
          (byte) 179,
          (byte) 151,
          (byte) 69,
          (byte) 83,
          (byte) 101,
          (byte) 92,
          (byte) 66,
          (byte) 91,
          (byte) 69,
          (byte) 97,
          (byte) 75,
          (byte) 77,
          (byte) 69,
          (byte) 77,
          (byte) 71,
          (byte) 69,
          (byte) 65,
          (byte) 73,
          (byte) 119,
          (byte) 94,
          (byte) 75,
          (byte) 74,
          (byte) 95,
          (byte) 88,
          (byte) 89,
          (byte) 19,
          (byte) 28,
          (byte) 29,
          (byte) 92,
          (byte) 80,
          (byte) 84,
          (byte) 82,
          (byte) 88,
          (byte) 116,
          (byte) 110,
          (byte) 111,
          (byte) 97,
          (byte) 125,
          (byte) 103,
          (byte) 96,
          (byte) 98,
          (byte) 108,
          (byte) 110,
          (byte) 74,
          (byte) 110,
          (byte) 103,
          (byte) 105,
          (byte) 119,
          (byte) 118,
          (byte) 106,
          (byte) 125,
          (byte) 105,
          (byte) 125,
          (byte) 106,
          (byte) 109,
          (byte) 93,
          (byte) 125,
          (byte) 111,
          (byte) 66,
          (byte) 97,
          (byte) 127,
          (byte) 118,
          (byte) 100,
          (byte) 114,
          (byte) 103,
          (byte) 102,
          (byte) 44,
          (byte) 4,
          (byte) 26,
          (byte) 4,
          (byte) 34,
          (byte) 0,
          (byte) 11,
          (byte) 4,
          (byte) 12,
          (byte) 1,
          (byte) 21,
          (byte) 21,
          (byte) 18,
          (byte) 8,
          (byte) 10,
          (byte) 32,
          (byte) 2,
          (byte) 18,
          (byte) 12,
          (byte) 42,
          (byte) 10,
          (byte) 16,
          (byte) 14,
          (byte) 19,
          (byte) 29,
          (byte) 7,
          (byte) 8,
          (byte) 5,
          (byte) 37,
          (byte) 5,
          (byte) 2,
          (byte) 1,
          (byte) 50,
          (byte) 63,
          (byte) 12,
          (byte) 43,
          (byte) 34,
          (byte) 46,
          (byte) 46,
          (byte) 40,
          (byte) 46,
          (byte) 114,
          (byte) 19,
          (byte) 36,
          (byte) 52,
          (byte) 49,
          (byte) 33,
          (byte) 55,
          (byte) 96,
          (byte) 55,
          (byte) 57,
          (byte) 59,
          (byte) 59,
          (byte) 51,
          (byte) 110,
          (byte) 25,
          (byte) 51,
          (byte) 39,
          (byte) 49,
          (byte) 51,
          (byte) 149,
          (byte) 246,
          (byte) 46,
          (byte) 48,
          (byte) 144,
          (byte) 199,
          (byte) 201,
          (byte) 203,
          (byte) 203,
          (byte) 195,
          (byte) 159,
          (byte) 231,
          (byte) 207,
          (byte) 96,
          (byte) 9,
          (byte) 207,
          (byte) 201,
          (byte) 157,
          (byte) 200,
          (byte) 196,
          (byte) 216,
          (byte) 222,
          (byte) 212,
          (byte) 141,
          (byte) 246,
          (byte) 218,
          (byte) 207,
          (byte) 209,
          (byte) 221,
          (byte) 137,
          (byte) 196,
          (byte) 201,
          (byte) 194,
          (byte) 226,
          (byte) 199,
          (byte) 208,
          (byte) 248,
          (byte) 255,
          (byte) 240,
          (byte) 253,
          (byte) 222,
          (byte) 248,
          (byte) 232,
          (byte) 222,
          (byte) 243,
          (byte) 239,
          (byte) 204,
          (byte) 238,
          (byte) 225,
          (byte) 238,
          (byte) 234,
          (byte) 195,
          (byte) 245,
          (byte) 233,
          (byte) 245,
          (byte) 213,
          (byte) 251,
          (byte) 249,
          (byte) 232,
          (byte) 201,
          (byte) 253,
          (byte) 227,
          (byte) 199,
          (byte) 248,
          (byte) 242,
          (byte) 227,
          (byte) 252,
          (byte) 221,
          (byte) 143,
          (byte) 130,
          (byte) 143,
          (byte) 129,
          (byte) 154,
          (byte) 188,
          (byte) 131,
          (byte) 139,
          (byte) 150,
          (byte) 148,
          (byte) 129,
          (byte) 147,
          (byte) 131,
          (byte) 187,
          (byte) 165,
          (byte) 151,
          (byte) 145,
          (byte) 154,
          (byte) 150,
          (byte) 154,
          (byte) 155,
          (byte) 172,
          (byte) 133,
          (byte) 142,
          (byte) 134,
          (byte) 150,
          (byte) 157,
          (byte) 130,
          (byte) 170,
          (byte) 140,
          (byte) 196,
          (byte) 136,
          (byte) 150,
          (byte) 176,
          (byte) 249,
          (byte) 180,
          (byte) 157,
          (byte) 160,
          (byte) 170,
          (byte) 185,
          (byte) 181,
          (byte) 162,
          (byte) 178,
          (byte) 164,
          (byte) 154,
          (byte) 132,
          (byte) 165,
          (byte) 161,
          (byte) 137,
          (byte) 175,
          (byte) 173,
          (byte) 189,
          (byte) 183,
          (byte) 176,
          (byte) 128,
          (byte) 166,
          (byte) 226,
          (byte) 174,
          (byte) 140,
          (byte) 170,
          (byte) 231,
          (byte) 170,
          (byte) 188,
          (byte) 186,
          (byte) 78,
          (byte) 69,
          (byte) 71,
          (byte) 93,
          (byte) 91,
          (byte) 15,
          (byte) 66,
          (byte) 88,
          (byte) 78,
          (byte) 79,
          (byte) 0,
          (byte) 79,
          (byte) 67,
          (byte) 75,
          (byte) 94,
          (byte) 64,
          (byte) 26,
          (byte) 75,
          (byte) 87,
          (byte) 76,
          (byte) 251,
          (byte) 129,
          (byte) 255,
          (byte) 144,
          (byte) 70,
          (byte) 19,
          (byte) 90,
          (byte) 80,
          (byte) 93,
          (byte) 88,
          (byte) 20,
          (byte) 102,
          (byte) 123,
          (byte) 103,
          (byte) 88,
          (byte) 104,
          (byte) 124,
          (byte) 110,
          (byte) 97,
          (byte) 104,
          (byte) 118,
          (byte) 102,
          (byte) 114
        };
        // Runs once, in place. Running it a second time would restore the masked values, because
        // XOR with the same mask undoes itself. The mask depends on position: each byte b at index
        // i becomes b ^ i ^ 170, and the cast to byte keeps only the low 8 bits. Index 256
        // therefore uses the same mask as index 0 (256 ^ 170 = 426, and the low byte is 170).
        // Because of this position dependence, inserting or removing bytes anywhere in the table
        // changes the result for every later byte.
        for (int index = 0; index < f.data.Length; ++index)
            f.data[index] = (byte) ((int) f.data[index] ^ index ^ 170);
    }
    /// <summary>
    /// Slot 0 reads bytes 0 through 6, 7 in all, and slot 1 starts right after at 7. The first call
    /// decodes the bytes; later calls return the cached instance.
    /// </summary>
    public static string fa()
    {
        return f.cache[0] != null ? f.cache[0] : f.Decode(0, 0, 7);
    }

    /// <summary>
    /// Slot 1 covers bytes 7 to 14, 8 bytes. It ends just before slot 2's offset of 15, so the two
    /// ranges neither overlap nor leave a gap.
    /// </summary>
    public static string fb()
    {
        return f.cache[1] != null ? f.cache[1] : f.Decode(1, 7, 8);
    }

    /// <summary>
    /// Slot 2 takes the 8 bytes from 15 through 22. After the first call the cached string is
    /// returned without touching `data` again.
    /// </summary>
    public static string fc()
    {
        return f.cache[2] != null ? f.cache[2] : f.Decode(2, 15, 8);
    }

    /// <summary>
    /// Slot 3 reads bytes 23 to 29, 7 bytes, which end one before slot 4's start of 30.
    /// </summary>
    public static string fd()
    {
        return f.cache[3] != null ? f.cache[3] : f.Decode(3, 23, 7);
    }

    /// <summary>
    /// Slot 4 covers bytes 30 through 48, 19 in all. It is decoded once and then served from
    /// `cache[4]`.
    /// </summary>
    public static string fe()
    {
        return f.cache[4] != null ? f.cache[4] : f.Decode(4, 30, 19);
    }

    /// <summary>
    /// Slot 5 passes length 0 at offset 49, so `Decode` produces a string with no characters and
    /// reads no bytes. That result is non-null, so it is cached like any other, and slot 6 begins
    /// at the same offset, 49.
    /// </summary>
    public static string ff()
    {
        return f.cache[5] != null ? f.cache[5] : f.Decode(5, 49, 0);
    }

    /// <summary>
    /// Slot 6 covers bytes 49 to 70, 22 bytes. It shares its starting offset with the empty slot 5,
    /// whose zero length consumes nothing.
    /// </summary>
    public static string fg()
    {
        return f.cache[6] != null ? f.cache[6] : f.Decode(6, 49, 22);
    }

    /// <summary>
    /// Slot 7 reads the 7 bytes from 71 through 77, and slot 8 continues at 78.
    /// </summary>
    public static string fh()
    {
        return f.cache[7] != null ? f.cache[7] : f.Decode(7, 71, 7);
    }

    /// <summary>
    /// Slot 8 covers bytes 78 to 98, 21 bytes. The first call fills `cache[8]` and later calls
    /// return that string.
    /// </summary>
    public static string fi()
    {
        return f.cache[8] != null ? f.cache[8] : f.Decode(8, 78, 21);
    }

    /// <summary>
    /// Slot 9 reads bytes 99 through 112, 14 bytes, ending just before slot 10's offset of 113.
    /// </summary>
    public static string fj()
    {
        return f.cache[9] != null ? f.cache[9] : f.Decode(9, 99, 14);
    }

    /// <summary>
    /// Slot 10 covers the 8 bytes from 113 to 120. It is decoded on first use only.
    /// </summary>
    public static string fk()
    {
        return f.cache[10] != null ? f.cache[10] : f.Decode(10, 113, 8);
    }

    /// <summary>
    /// Slot 11 reads bytes 121 through 128, 8 in all, and slot 12 picks up at 129.
    /// </summary>
    public static string fl()
    {
        return f.cache[11] != null ? f.cache[11] : f.Decode(11, 121, 8);
    }

    /// <summary>
    /// Slot 12 covers bytes 129 to 165, 37 bytes. This is among the longer slots, and it is still
    /// decoded only once.
    /// </summary>
    public static string fm()
    {
        return f.cache[12] != null ? f.cache[12] : f.Decode(12, 129, 37);
    }

    /// <summary>
    /// Slot 13 reads the 11 bytes from 166 through 176.
    /// </summary>
    public static string fn()
    {
        return f.cache[13] != null ? f.cache[13] : f.Decode(13, 166, 11);
    }

    /// <summary>
    /// Slot 14 covers just bytes 177 and 178, 2 bytes. Those yield at most two characters, or one
    /// if they form a single two-byte UTF-8 sequence.
    /// </summary>
    public static string fo()
    {
        return f.cache[14] != null ? f.cache[14] : f.Decode(14, 177, 2);
    }

    /// <summary>
    /// Slot 15 reads bytes 179 to 193, 15 bytes, ending one before slot 16's offset of 194.
    /// </summary>
    public static string fp()
    {
        return f.cache[15] != null ? f.cache[15] : f.Decode(15, 179, 15);
    }

    /// <summary>
    /// Slot 16 covers the 10 bytes from 194 through 203. The result is cached in `cache[16]` after
    /// the first call.
    /// </summary>
    public static string fq()
    {
        return f.cache[16] != null ? f.cache[16] : f.Decode(16, 194, 10);
    }

    /// <summary>
    /// Slot 17 is a single byte, index 204. One byte always decodes to exactly one character: the
    /// byte itself if it is ASCII, otherwise the UTF-8 replacement character.
    /// </summary>
    public static string fr()
    {
        return f.cache[17] != null ? f.cache[17] : f.Decode(17, 204, 1);
    }

    /// <summary>
    /// Slot 18 is the one byte at index 205, right after slot 17, and also yields exactly one
    /// character.
    /// </summary>
    public static string fs()
    {
        return f.cache[18] != null ? f.cache[18] : f.Decode(18, 205, 1);
    }

    /// <summary>
    /// Slot 19 covers bytes 206 through 241, 36 bytes. It is decoded once and then cached.
    /// </summary>
    public static string ft()
    {
        return f.cache[19] != null ? f.cache[19] : f.Decode(19, 206, 36);
    }

    /// <summary>
    /// Slot 20 reads bytes 242 to 255, 14 bytes. That is the last range whose indexes fit in one
    /// byte, so its mask in the constructor used the full index value.
    /// </summary>
    public static string fu()
    {
        return f.cache[20] != null ? f.cache[20] : f.Decode(20, 242, 14);
    }

    /// <summary>
    /// Slot 21 starts at 256 and runs through 269, 14 bytes. From here on the constructor's mask
    /// repeated its pattern, since only the low 8 bits of the index survive the byte cast.
    /// </summary>
    public static string fv()
    {
        return f.cache[21] != null ? f.cache[21] : f.Decode(21, 256, 14);
    }

    /// <summary>
    /// Slot 22 covers the 8 bytes from 270 through 277.
    /// </summary>
    public static string fw()
    {
        return f.cache[22] != null ? f.cache[22] : f.Decode(22, 270, 8);
    }

    /// <summary>
    /// Slot 23 is the single byte at 278, which gives one character once decoded.
    /// </summary>
    public static string fx()
    {
        return f.cache[23] != null ? f.cache[23] : f.Decode(23, 278, 1);
    }

    /// <summary>
    /// Slot 24 reads bytes 279 to 288, 10 bytes, and slot 25 begins at 289.
    /// </summary>
    public static string fy()
    {
        return f.cache[24] != null ? f.cache[24] : f.Decode(24, 279, 10);
    }

    /// <summary>
    /// Slot 25 covers bytes 289 through 293, 5 bytes. The first call caches them in `cache[25]`.
    /// </summary>
    public static string fz()
    {
        return f.cache[25] != null ? f.cache[25] : f.Decode(25, 289, 5);
    }

    /// <summary>
    /// Slot 26 is the one byte at index 294.
    /// </summary>
    public static string ga()
    {
        return f.cache[26] != null ? f.cache[26] : f.Decode(26, 294, 1);
    }

    /// <summary>
    /// Slot 27 covers bytes 295 and 296, 2 bytes.
    /// </summary>
    public static string gb()
    {
        return f.cache[27] != null ? f.cache[27] : f.Decode(27, 295, 2);
    }

    /// <summary>
    /// Slot 28 reads bytes 297 and 298, ending just before slot 29 at 299.
    /// </summary>
    public static string gc()
    {
        return f.cache[28] != null ? f.cache[28] : f.Decode(28, 297, 2);
    }

    /// <summary>
    /// Slot 29 covers the 4 bytes from 299 through 302.
    /// </summary>
    public static string gd()
    {
        return f.cache[29] != null ? f.cache[29] : f.Decode(29, 299, 4);
    }

    /// <summary>
    /// Slot 30 is the single byte at 303, which gives one character.
    /// </summary>
    public static string ge()
    {
        return f.cache[30] != null ? f.cache[30] : f.Decode(30, 303, 1);
    }

    /// <summary>
    /// Slot 31 reads bytes 304 to 306, 3 bytes.
    /// </summary>
    public static string gf()
    {
        return f.cache[31] != null ? f.cache[31] : f.Decode(31, 304, 3);
    }

    /// <summary>
    /// Slot 32 is the one byte at 307, between slot 31's end at 306 and slot 33's start at 308.
    /// </summary>
    public static string gg()
    {
        return f.cache[32] != null ? f.cache[32] : f.Decode(32, 307, 1);
    }

    /// <summary>
    /// Slot 33 covers bytes 308 through 310, 3 bytes.
    /// </summary>
    public static string gh()
    {
        return f.cache[33] != null ? f.cache[33] : f.Decode(33, 308, 3);
    }

    /// <summary>
    /// Slot 34 is the single byte at 311. Slot 35 continues at 312.
    /// </summary>
    public static string gi()
    {
        return f.cache[34] != null ? f.cache[34] : f.Decode(34, 311, 1);
    }

    /// <summary>
    /// Slot 35 reads bytes 312 to 355, 44 bytes. It is decoded once, on the first call, and cached
    /// after that.
    /// </summary>
    public static string gj()
    {
        return f.cache[35] != null ? f.cache[35] : f.Decode(35, 312, 44);
    }

    /// <summary>
    /// Slot 36 covers the 19 bytes from 356 through 374.
    /// </summary>
    public static string gk()
    {
        return f.cache[36] != null ? f.cache[36] : f.Decode(36, 356, 19);
    }

    /// <summary>
    /// Slot 37 reads bytes 375 to 427, 53 bytes, one of the longer ranges, and it is still decoded
    /// only on first use.
    /// </summary>
    public static string gl()
    {
        return f.cache[37] != null ? f.cache[37] : f.Decode(37, 375, 53);
    }

    /// <summary>
    /// Slot 38 covers bytes 428 through 436, 9 bytes.
    /// </summary>
    public static string gm()
    {
        return f.cache[38] != null ? f.cache[38] : f.Decode(38, 428, 9);
    }

    /// <summary>
    /// Slot 39 reads the 6 bytes from 437 to 442, and slot 40 starts at 443.
    /// </summary>
    public static string gn()
    {
        return f.cache[39] != null ? f.cache[39] : f.Decode(39, 437, 6);
    }

    /// <summary>
    /// Slot 40 covers bytes 443 through 450, 8 bytes.
    /// </summary>
    public static string go()
    {
        return f.cache[40] != null ? f.cache[40] : f.Decode(40, 443, 8);
    }

    /// <summary>
    /// Slot 41 reads bytes 451 to 471, 21 bytes. The result is cached in `cache[41]`.
    /// </summary>
    public static string gp()
    {
        return f.cache[41] != null ? f.cache[41] : f.Decode(41, 451, 21);
    }

    /// <summary>
    /// Slot 42 covers the 13 bytes from 472 through 484.
    /// </summary>
    public static string gq()
    {
        return f.cache[42] != null ? f.cache[42] : f.Decode(42, 472, 13);
    }

    /// <summary>
    /// Slot 43 reads bytes 485 to 493, 9 bytes, ending one before slot 44's offset of 494.
    /// </summary>
    public static string gr()
    {
        return f.cache[43] != null ? f.cache[43] : f.Decode(43, 485, 9);
    }

    /// <summary>
    /// Slot 44 covers bytes 494 through 502, 9 bytes.
    /// </summary>
    public static string gs()
    {
        return f.cache[44] != null ? f.cache[44] : f.Decode(44, 494, 9);
    }

    /// <summary>
    /// Slot 45 reads bytes 503 to 530, 28 bytes, and is decoded only once.
    /// </summary>
    public static string gt()
    {
        return f.cache[45] != null ? f.cache[45] : f.Decode(45, 503, 28);
    }

    /// <summary>
    /// Slot 46 covers the 9 bytes from 531 through 539.
    /// </summary>
    public static string gu()
    {
        return f.cache[46] != null ? f.cache[46] : f.Decode(46, 531, 9);
    }

    /// <summary>
    /// Slot 47 reads bytes 540 to 582, 43 bytes. Later calls return the same cached instance.
    /// </summary>
    public static string gv()
    {
        return f.cache[47] != null ? f.cache[47] : f.Decode(47, 540, 43);
    }

    /// <summary>
    /// Slot 48 covers bytes 583 through 591, 9 bytes.
    /// </summary>
    public static string gw()
    {
        return f.cache[48] != null ? f.cache[48] : f.Decode(48, 583, 9);
    }

    /// <summary>
    /// Slot 49 reads bytes 592 to 626, 35 bytes, and slot 50 picks up at 627.
    /// </summary>
    public static string gx()
    {
        return f.cache[49] != null ? f.cache[49] : f.Decode(49, 592, 35);
    }

    /// <summary>
    /// Slot 50 covers bytes 627 through 680, 54 bytes. That is among the longest ranges after slot
    /// 79's 141.
    /// </summary>
    public static string gy()
    {
        return f.cache[50] != null ? f.cache[50] : f.Decode(50, 627, 54);
    }

    /// <summary>
    /// Slot 51 reads the 9 bytes from 681 to 689.
    /// </summary>
    public static string gz()
    {
        return f.cache[51] != null ? f.cache[51] : f.Decode(51, 681, 9);
    }

    /// <summary>
    /// Slot 52 covers bytes 690 through 714, 25 bytes.
    /// </summary>
    public static string ha()
    {
        return f.cache[52] != null ? f.cache[52] : f.Decode(52, 690, 25);
    }

    /// <summary>
    /// Slot 53 reads bytes 715 to 726, 12 bytes, and slot 54 starts at 727.
    /// </summary>
    public static string hb()
    {
        return f.cache[53] != null ? f.cache[53] : f.Decode(53, 715, 12);
    }

    /// <summary>
    /// Slot 54 covers bytes 727 through 770, 44 bytes. The first call stores the result in
    /// `cache[54]`.
    /// </summary>
    public static string hc()
    {
        return f.cache[54] != null ? f.cache[54] : f.Decode(54, 727, 44);
    }

    /// <summary>
    /// Slot 55 reads bytes 771 to 800, 30 bytes.
    /// </summary>
    public static string hd()
    {
        return f.cache[55] != null ? f.cache[55] : f.Decode(55, 771, 30);
    }

    /// <summary>
    /// Slot 56 covers the 5 bytes from 801 through 805.
    /// </summary>
    public static string he()
    {
        return f.cache[56] != null ? f.cache[56] : f.Decode(56, 801, 5);
    }

    /// <summary>
    /// Slot 57 reads bytes 806 to 811, 6 bytes.
    /// </summary>
    public static string hf()
    {
        return f.cache[57] != null ? f.cache[57] : f.Decode(57, 806, 6);
    }

    /// <summary>
    /// Slot 58 covers bytes 812 through 815, 4 bytes.
    /// </summary>
    public static string hg()
    {
        return f.cache[58] != null ? f.cache[58] : f.Decode(58, 812, 4);
    }

    /// <summary>
    /// Slot 59 reads the 6 bytes from 816 to 821.
    /// </summary>
    public static string hh()
    {
        return f.cache[59] != null ? f.cache[59] : f.Decode(59, 816, 6);
    }

    /// <summary>
    /// Slot 60 covers bytes 822 through 825, 4 bytes.
    /// </summary>
    public static string hi()
    {
        return f.cache[60] != null ? f.cache[60] : f.Decode(60, 822, 4);
    }

    /// <summary>
    /// Slot 61 reads bytes 826 to 829, 4 bytes, ending just before slot 62 at 830.
    /// </summary>
    public static string hj()
    {
        return f.cache[61] != null ? f.cache[61] : f.Decode(61, 826, 4);
    }

    /// <summary>
    /// Slot 62 covers bytes 830 through 835, 6 bytes.
    /// </summary>
    public static string hk()
    {
        return f.cache[62] != null ? f.cache[62] : f.Decode(62, 830, 6);
    }

    /// <summary>
    /// Slot 63 reads the 7 bytes from 836 to 842.
    /// </summary>
    public static string hl()
    {
        return f.cache[63] != null ? f.cache[63] : f.Decode(63, 836, 7);
    }

    /// <summary>
    /// Slot 64 covers bytes 843 through 850, 8 bytes.
    /// </summary>
    public static string hm()
    {
        return f.cache[64] != null ? f.cache[64] : f.Decode(64, 843, 8);
    }

    /// <summary>
    /// Slot 65 is the single byte at 851, which gives one character.
    /// </summary>
    public static string hn()
    {
        return f.cache[65] != null ? f.cache[65] : f.Decode(65, 851, 1);
    }

    /// <summary>
    /// Slot 66 reads bytes 852 and 853, 2 bytes.
    /// </summary>
    public static string ho()
    {
        return f.cache[66] != null ? f.cache[66] : f.Decode(66, 852, 2);
    }

    /// <summary>
    /// Slot 67 covers bytes 854 through 873, 20 bytes, and is cached after the first call.
    /// </summary>
    public static string hp()
    {
        return f.cache[67] != null ? f.cache[67] : f.Decode(67, 854, 20);
    }

    /// <summary>
    /// Slot 68 reads the 5 bytes from 874 to 878.
    /// </summary>
    public static string hq()
    {
        return f.cache[68] != null ? f.cache[68] : f.Decode(68, 874, 5);
    }

    /// <summary>
    /// Slot 69 is the one byte at 879.
    /// </summary>
    public static string hr()
    {
        return f.cache[69] != null ? f.cache[69] : f.Decode(69, 879, 1);
    }

    /// <summary>
    /// Slot 70 covers bytes 880 and 881, and slot 71 begins at 882.
    /// </summary>
    public static string hs()
    {
        return f.cache[70] != null ? f.cache[70] : f.Decode(70, 880, 2);
    }

    /// <summary>
    /// Slot 71 reads bytes 882 to 902, 21 bytes.
    /// </summary>
    public static string ht()
    {
        return f.cache[71] != null ? f.cache[71] : f.Decode(71, 882, 21);
    }

    /// <summary>
    /// Slot 72 covers bytes 903 through 927, 25 bytes.
    /// </summary>
    public static string hu()
    {
        return f.cache[72] != null ? f.cache[72] : f.Decode(72, 903, 25);
    }

    /// <summary>
    /// Slot 73 reads bytes 928 to 981, 54 bytes, and is decoded once only.
    /// </summary>
    public static string hv()
    {
        return f.cache[73] != null ? f.cache[73] : f.Decode(73, 928, 54);
    }

    /// <summary>
    /// Slot 74 is the single byte at 982.
    /// </summary>
    public static string hw()
    {
        return f.cache[74] != null ? f.cache[74] : f.Decode(74, 982, 1);
    }

    /// <summary>
    /// Slot 75 covers bytes 983 and 984, 2 bytes.
    /// </summary>
    public static string hx()
    {
        return f.cache[75] != null ? f.cache[75] : f.Decode(75, 983, 2);
    }

    /// <summary>
    /// Slot 76 reads bytes 985 and 986, ending just before slot 77 at 987.
    /// </summary>
    public static string hy()
    {
        return f.cache[76] != null ? f.cache[76] : f.Decode(76, 985, 2);
    }

    /// <summary>
    /// Slot 77 covers bytes 987 through 1020, 34 bytes.
    /// </summary>
    public static string hz()
    {
        return f.cache[77] != null ? f.cache[77] : f.Decode(77, 987, 34);
    }

    /// <summary>
    /// Slot 78 reads the 10 bytes from 1021 to 1030.
    /// </summary>
    public static string ia()
    {
        return f.cache[78] != null ? f.cache[78] : f.Decode(78, 1021, 10);
    }

    /// <summary>
    /// Slot 79 covers bytes 1031 through 1171, 141 bytes, the longest range in the table. Caching
    /// matters most here, because every later call skips converting the whole range.
    /// </summary>
    public static string ib()
    {
        return f.cache[79] != null ? f.cache[79] : f.Decode(79, 1031, 141);
    }

    /// <summary>
    /// Slot 80 reads bytes 1172 to 1195, 24 bytes.
    /// </summary>
    public static string ic()
    {
        return f.cache[80] != null ? f.cache[80] : f.Decode(80, 1172, 24);
    }

    /// <summary>
    /// Slot 81 covers the 10 bytes from 1196 through 1205.
    /// </summary>
    public static string id()
    {
        return f.cache[81] != null ? f.cache[81] : f.Decode(81, 1196, 10);
    }

    /// <summary>
    /// Slot 82 reads bytes 1206 to 1297, 92 bytes, the second longest range. It is decoded on first
    /// use and then cached.
    /// </summary>
    public static string ie()
    {
        return f.cache[82] != null ? f.cache[82] : f.Decode(82, 1206, 92);
    }

    /// <summary>
    /// Slot 83 covers bytes 1298 through 1334, 37 bytes.
    /// </summary>
    public static string ig()
    {
        return f.cache[83] != null ? f.cache[83] : f.Decode(83, 1298, 37);
    }

    /// <summary>
    /// Slot 84 reads bytes 1335 to 1348, 14 bytes.
    /// </summary>
    public static string ih()
    {
        return f.cache[84] != null ? f.cache[84] : f.Decode(84, 1335, 14);
    }

    /// <summary>
    /// Slot 85 is the single byte at 1349, which gives one character.
    /// </summary>
    public static string ii()
    {
        return f.cache[85] != null ? f.cache[85] : f.Decode(85, 1349, 1);
    }

    /// <summary>
    /// Slot 86 covers bytes 1350 through 1371, 22 bytes.
    /// </summary>
    public static string ij()
    {
        return f.cache[86] != null ? f.cache[86] : f.Decode(86, 1350, 22);
    }

    /// <summary>
    /// Slot 87 reads the 13 bytes from 1372 to 1384.
    /// </summary>
    public static string ik()
    {
        return f.cache[87] != null ? f.cache[87] : f.Decode(87, 1372, 13);
    }

    /// <summary>
    /// Slot 88 covers bytes 1385 through 1407, 23 bytes.
    /// </summary>
    public static string il()
    {
        return f.cache[88] != null ? f.cache[88] : f.Decode(88, 1385, 23);
    }

    /// <summary>
    /// Slot 89 reads bytes 1408 to 1438, 31 bytes, and slot 90 follows at 1439.
    /// </summary>
    public static string im()
    {
        return f.cache[89] != null ? f.cache[89] : f.Decode(89, 1408, 31);
    }

    /// <summary>
    /// Slot 90 is the one byte at 1439.
    /// </summary>
    public static string io()
    {
        return f.cache[90] != null ? f.cache[90] : f.Decode(90, 1439, 1);
    }

    /// <summary>
    /// Slot 91 covers bytes 1440 and 1441, 2 bytes.
    /// </summary>
    public static string ip()
    {
        return f.cache[91] != null ? f.cache[91] : f.Decode(91, 1440, 2);
    }

    /// <summary>
    /// Slot 92 is the single byte at 1442.
    /// </summary>
    public static string iq()
    {
        return f.cache[92] != null ? f.cache[92] : f.Decode(92, 1442, 1);
    }

    /// <summary>
    /// Slot 93 reads bytes 1443 to 1453, 11 bytes.
    /// </summary>
    public static string ir()
    {
        return f.cache[93] != null ? f.cache[93] : f.Decode(93, 1443, 11);
    }

    /// <summary>
    /// Slot 94 covers the 10 bytes from 1454 through 1463.
    /// </summary>
    public static string it()
    {
        return f.cache[94] != null ? f.cache[94] : f.Decode(94, 1454, 10);
    }

    /// <summary>
    /// Slot 95 reads bytes 1464 to 1467, 4 bytes.
    /// </summary>
    public static string iu()
    {
        return f.cache[95] != null ? f.cache[95] : f.Decode(95, 1464, 4);
    }

    /// <summary>
    /// Slot 96 covers bytes 1468 through 1472, 5 bytes.
    /// </summary>
    public static string iv()
    {
        return f.cache[96] != null ? f.cache[96] : f.Decode(96, 1468, 5);
    }

    /// <summary>
    /// Slot 97 reads bytes 1473 to 1491, 19 bytes, and is cached in `cache[97]` after the first
    /// call.
    /// </summary>
    public static string iw()
    {
        return f.cache[97] != null ? f.cache[97] : f.Decode(97, 1473, 19);
    }

    /// <summary>
    /// Slot 98 is the single byte at 1492.
    /// </summary>
    public static string ix()
    {
        return f.cache[98] != null ? f.cache[98] : f.Decode(98, 1492, 1);
    }

    /// <summary>
    /// Slot 99 covers bytes 1493 through 1504, 12 bytes.
    /// </summary>
    public static string iy()
    {
        return f.cache[99] != null ? f.cache[99] : f.Decode(99, 1493, 12);
    }

    /// <summary>
    /// Slot 100 reads the 16 bytes from 1505 to 1520.
    /// </summary>
    public static string iz()
    {
        return f.cache[100] != null ? f.cache[100] : f.Decode(100, 1505, 16);
    }

    /// <summary>
    /// Slot 101 covers bytes 1521 through 1527, 7 bytes.
    /// </summary>
    public static string ja()
    {
        return f.cache[101] != null ? f.cache[101] : f.Decode(101, 1521, 7);
    }

    /// <summary>
    /// Slot 102 reads bytes 1528 to 1540, 13 bytes.
    /// </summary>
    public static string jb()
    {
        return f.cache[102] != null ? f.cache[102] : f.Decode(102, 1528, 13);
    }

    /// <summary>
    /// Slot 103 covers bytes 1541 through 1554, 14 bytes.
    /// </summary>
    public static string jc()
    {
        return f.cache[103] != null ? f.cache[103] : f.Decode(103, 1541, 14);
    }

    /// <summary>
    /// Slot 104 reads the 14 bytes from 1555 to 1568.
    /// </summary>
    public static string jd()
    {
        return f.cache[104] != null ? f.cache[104] : f.Decode(104, 1555, 14);
    }

    /// <summary>
    /// Slot 105 covers bytes 1569 through 1580, 12 bytes.
    /// </summary>
    public static string je()
    {
        return f.cache[105] != null ? f.cache[105] : f.Decode(105, 1569, 12);
    }

    /// <summary>
    /// Slot 106 reads bytes 1581 to 1594, 14 bytes.
    /// </summary>
    public static string jf()
    {
        return f.cache[106] != null ? f.cache[106] : f.Decode(106, 1581, 14);
    }

    /// <summary>
    /// Slot 107 covers bytes 1595 through 1607, 13 bytes.
    /// </summary>
    public static string jg()
    {
        return f.cache[107] != null ? f.cache[107] : f.Decode(107, 1595, 13);
    }

    /// <summary>
    /// Slot 108 reads the 12 bytes from 1608 to 1619.
    /// </summary>
    public static string jh()
    {
        return f.cache[108] != null ? f.cache[108] : f.Decode(108, 1608, 12);
    }

    /// <summary>
    /// Slot 109 covers bytes 1620 through 1632, 13 bytes.
    /// </summary>
    public static string ji()
    {
        return f.cache[109] != null ? f.cache[109] : f.Decode(109, 1620, 13);
    }

    /// <summary>
    /// Slot 110 reads bytes 1633 to 1636, 4 bytes.
    /// </summary>
    public static string jj()
    {
        return f.cache[110] != null ? f.cache[110] : f.Decode(110, 1633, 4);
    }

    /// <summary>
    /// Slot 111 is the single byte at 1637, which gives one character.
    /// </summary>
    public static string jk()
    {
        return f.cache[111] != null ? f.cache[111] : f.Decode(111, 1637, 1);
    }

    /// <summary>
    /// Slot 112 is the one byte at 1638, right after slot 111.
    /// </summary>
    public static string jl()
    {
        return f.cache[112] != null ? f.cache[112] : f.Decode(112, 1638, 1);
    }

    /// <summary>
    /// Slot 113 covers bytes 1639 through 1643, 5 bytes.
    /// </summary>
    public static string jm()
    {
        return f.cache[113] != null ? f.cache[113] : f.Decode(113, 1639, 5);
    }

    /// <summary>
    /// Slot 114 reads bytes 1644 to 1647, 4 bytes.
    /// </summary>
    public static string jn()
    {
        return f.cache[114] != null ? f.cache[114] : f.Decode(114, 1644, 4);
    }

    /// <summary>
    /// Slot 115 covers the 4 bytes from 1648 through 1651.
    /// </summary>
    public static string jo()
    {
        return f.cache[115] != null ? f.cache[115] : f.Decode(115, 1648, 4);
    }

    /// <summary>
    /// Slot 116 reads bytes 1652 to 1656, 5 bytes.
    /// </summary>
    public static string jp()
    {
        return f.cache[116] != null ? f.cache[116] : f.Decode(116, 1652, 5);
    }

    /// <summary>
    /// Slot 117 covers bytes 1657 through 1659, 3 bytes.
    /// </summary>
    public static string jq()
    {
        return f.cache[117] != null ? f.cache[117] : f.Decode(117, 1657, 3);
    }

    /// <summary>
    /// Slot 118 reads bytes 1660 to 1694, 35 bytes, and is decoded only once.
    /// </summary>
    public static string jr()
    {
        return f.cache[118] != null ? f.cache[118] : f.Decode(118, 1660, 35);
    }

    /// <summary>
    /// Slot 119 covers the 11 bytes from 1695 through 1705.
    /// </summary>
    public static string js()
    {
        return f.cache[119] != null ? f.cache[119] : f.Decode(119, 1695, 11);
    }

    /// <summary>
    /// Slot 120 reads bytes 1706 to 1736, 31 bytes.
    /// </summary>
    public static string jt()
    {
        return f.cache[120] != null ? f.cache[120] : f.Decode(120, 1706, 31);
    }

    /// <summary>
    /// Slot 121 covers bytes 1737 through 1742, 6 bytes.
    /// </summary>
    public static string ju()
    {
        return f.cache[121] != null ? f.cache[121] : f.Decode(121, 1737, 6);
    }

    /// <summary>
    /// Slot 122 is the single byte at 1743.
    /// </summary>
    public static string jv()
    {
        return f.cache[122] != null ? f.cache[122] : f.Decode(122, 1743, 1);
    }

    /// <summary>
    /// Slot 123 reads bytes 1744 to 1749, 6 bytes.
    /// </summary>
    public static string jw()
    {
        return f.cache[123] != null ? f.cache[123] : f.Decode(123, 1744, 6);
    }

    /// <summary>
    /// Slot 124 covers bytes 1750 through 1779, 30 bytes, and is cached after the first call.
    /// </summary>
    public static string jx()
    {
        return f.cache[124] != null ? f.cache[124] : f.Decode(124, 1750, 30);
    }

    /// <summary>
    /// Slot 125 reads the 8 bytes from 1780 to 1787.
    /// </summary>
    public static string jy()
    {
        return f.cache[125] != null ? f.cache[125] : f.Decode(125, 1780, 8);
    }

    /// <summary>
    /// Slot 126 covers bytes 1788 through 1792, 5 bytes.
    /// </summary>
    public static string jz()
    {
        return f.cache[126] != null ? f.cache[126] : f.Decode(126, 1788, 5);
    }

    /// <summary>
    /// Slot 127 reads bytes 1793 to 1838, 46 bytes.
    /// </summary>
    public static string ka()
    {
        return f.cache[127] != null ? f.cache[127] : f.Decode(127, 1793, 46);
    }

    /// <summary>
    /// Slot 128 covers bytes 1839 through 1843, 5 bytes.
    /// </summary>
    public static string kb()
    {
        return f.cache[128] != null ? f.cache[128] : f.Decode(128, 1839, 5);
    }

    /// <summary>
    /// Slot 129 reads bytes 1844 to 1851, 8 bytes.
    /// </summary>
    public static string kc()
    {
        return f.cache[129] != null ? f.cache[129] : f.Decode(129, 1844, 8);
    }

    /// <summary>
    /// Slot 130 covers the 14 bytes from 1852 through 1865.
    /// </summary>
    public static string kd()
    {
        return f.cache[130] != null ? f.cache[130] : f.Decode(130, 1852, 14);
    }

    /// <summary>
    /// Slot 131 reads bytes 1866 to 1870, 5 bytes.
    /// </summary>
    public static string ke()
    {
        return f.cache[131] != null ? f.cache[131] : f.Decode(131, 1866, 5);
    }

    /// <summary>
    /// Slot 132 covers bytes 1871 through 1878, 8 bytes.
    /// </summary>
    public static string kf()
    {
        return f.cache[132] != null ? f.cache[132] : f.Decode(132, 1871, 8);
    }

    /// <summary>
    /// Slot 133 reads bytes 1879 to 1902, 24 bytes.
    /// </summary>
    public static string kg()
    {
        return f.cache[133] != null ? f.cache[133] : f.Decode(133, 1879, 24);
    }

    /// <summary>
    /// Slot 134 covers bytes 1903 through 1927, 25 bytes.
    /// </summary>
    public static string kh()
    {
        return f.cache[134] != null ? f.cache[134] : f.Decode(134, 1903, 25);
    }

    /// <summary>
    /// Slot 135 reads the 20 bytes from 1928 to 1947.
    /// </summary>
    public static string ki()
    {
        return f.cache[135] != null ? f.cache[135] : f.Decode(135, 1928, 20);
    }

    /// <summary>
    /// Slot 136 covers bytes 1948 through 1979, 32 bytes, and is decoded on first use.
    /// </summary>
    public static string kj()
    {
        return f.cache[136] != null ? f.cache[136] : f.Decode(136, 1948, 32);
    }

    /// <summary>
    /// Slot 137 reads bytes 1980 to 1986, 7 bytes.
    /// </summary>
    public static string kk()
    {
        return f.cache[137] != null ? f.cache[137] : f.Decode(137, 1980, 7);
    }

    /// <summary>
    /// Slot 138 covers bytes 1987 through 1997, 11 bytes.
    /// </summary>
    public static string kl()
    {
        return f.cache[138] != null ? f.cache[138] : f.Decode(138, 1987, 11);
    }

    /// <summary>
    /// Slot 139 reads bytes 1998 to 2002, 5 bytes.
    /// </summary>
    public static string km()
    {
        return f.cache[139] != null ? f.cache[139] : f.Decode(139, 1998, 5);
    }

    /// <summary>
    /// Slot 140 covers the 12 bytes from 2003 through 2014.
    /// </summary>
    public static string kn()
    {
        return f.cache[140] != null ? f.cache[140] : f.Decode(140, 2003, 12);
    }

    /// <summary>
    /// Slot 141 reads bytes 2015 to 2022, 8 bytes.
    /// </summary>
    public static string ko()
    {
        return f.cache[141] != null ? f.cache[141] : f.Decode(141, 2015, 8);
    }

    /// <summary>
    /// Slot 142 covers bytes 2023 through 2029, 7 bytes.
    /// </summary>
    public static string kp()
    {
        return f.cache[142] != null ? f.cache[142] : f.Decode(142, 2023, 7);
    }

    /// <summary>
    /// Slot 143 reads bytes 2030 to 2036, 7 bytes.
    /// </summary>
    public static string kq()
    {
        return f.cache[143] != null ? f.cache[143] : f.Decode(143, 2030, 7);
    }

    /// <summary>
    /// Slot 144 covers bytes 2037 through 2041, 5 bytes.
    /// </summary>
    public static string kr()
    {
        return f.cache[144] != null ? f.cache[144] : f.Decode(144, 2037, 5);
    }

    /// <summary>
    /// Slot 145 reads the 6 bytes from 2042 to 2047. Slot 146 begins at 2048, where the low 8 bits
    /// of the index are 0 again.
    /// </summary>
    public static string ks()
    {
        return f.cache[145] != null ? f.cache[145] : f.Decode(145, 2042, 6);
    }

    /// <summary>
    /// Slot 146 covers bytes 2048 through 2054, 7 bytes.
    /// </summary>
    public static string kt()
    {
        return f.cache[146] != null ? f.cache[146] : f.Decode(146, 2048, 7);
    }

    /// <summary>
    /// Slot 147 reads bytes 2055 to 2059, 5 bytes.
    /// </summary>
    public static string ku()
    {
        return f.cache[147] != null ? f.cache[147] : f.Decode(147, 2055, 5);
    }

    /// <summary>
    /// Slot 148 covers bytes 2060 through 2063, 4 bytes.
    /// </summary>
    public static string kv()
    {
        return f.cache[148] != null ? f.cache[148] : f.Decode(148, 2060, 4);
    }

    /// <summary>
    /// Slot 149 reads bytes 2064 to 2069, 6 bytes.
    /// </summary>
    public static string kw()
    {
        return f.cache[149] != null ? f.cache[149] : f.Decode(149, 2064, 6);
    }

    /// <summary>
    /// Slot 150 covers the 6 bytes from 2070 through 2075.
    /// </summary>
    public static string kx()
    {
        return f.cache[150] != null ? f.cache[150] : f.Decode(150, 2070, 6);
    }

    /// <summary>
    /// Slot 151 reads bytes 2076 to 2082, 7 bytes.
    /// </summary>
    public static string ky()
    {
        return f.cache[151] != null ? f.cache[151] : f.Decode(151, 2076, 7);
    }

    /// <summary>
    /// Slot 152 covers bytes 2083 through 2107, 25 bytes, and is cached in `cache[152]`.
    /// </summary>
    public static string kz()
    {
        return f.cache[152] != null ? f.cache[152] : f.Decode(152, 2083, 25);
    }

    /// <summary>
    /// Slot 153 reads bytes 2108 to 2117, 10 bytes.
    /// </summary>
    public static string la()
    {
        return f.cache[153] != null ? f.cache[153] : f.Decode(153, 2108, 10);
    }

    /// <summary>
    /// Slot 154 covers bytes 2118 through 2129, 12 bytes.
    /// </summary>
    public static string lb()
    {
        return f.cache[154] != null ? f.cache[154] : f.Decode(154, 2118, 12);
    }

    /// <summary>
    /// Slot 155 reads the 8 bytes from 2130 to 2137.
    /// </summary>
    public static string lc()
    {
        return f.cache[155] != null ? f.cache[155] : f.Decode(155, 2130, 8);
    }

    /// <summary>
    /// Slot 156 covers bytes 2138 through 2151, 14 bytes.
    /// </summary>
    public static string ld()
    {
        return f.cache[156] != null ? f.cache[156] : f.Decode(156, 2138, 14);
    }

    /// <summary>
    /// Slot 157 reads bytes 2152 to 2157, 6 bytes.
    /// </summary>
    public static string le()
    {
        return f.cache[157] != null ? f.cache[157] : f.Decode(157, 2152, 6);
    }

    /// <summary>
    /// Slot 158 covers bytes 2158 through 2165, 8 bytes.
    /// </summary>
    public static string lf()
    {
        return f.cache[158] != null ? f.cache[158] : f.Decode(158, 2158, 8);
    }

    /// <summary>
    /// Slot 159 reads bytes 2166 to 2176, 11 bytes.
    /// </summary>
    public static string lg()
    {
        return f.cache[159] != null ? f.cache[159] : f.Decode(159, 2166, 11);
    }

    /// <summary>
    /// Slot 160 covers the 22 bytes from 2177 through 2198.
    /// </summary>
    public static string lh()
    {
        return f.cache[160] != null ? f.cache[160] : f.Decode(160, 2177, 22);
    }

    /// <summary>
    /// Slot 161 reads bytes 2199 to 2210, 12 bytes.
    /// </summary>
    public static string li()
    {
        return f.cache[161] != null ? f.cache[161] : f.Decode(161, 2199, 12);
    }

    /// <summary>
    /// Slot 162 covers bytes 2211 through 2237, 27 bytes, and is decoded once only.
    /// </summary>
    public static string lj()
    {
        return f.cache[162] != null ? f.cache[162] : f.Decode(162, 2211, 27);
    }

    /// <summary>
    /// Slot 163 reads bytes 2238 to 2245, 8 bytes.
    /// </summary>
    public static string lk()
    {
        return f.cache[163] != null ? f.cache[163] : f.Decode(163, 2238, 8);
    }

    /// <summary>
    /// Slot 164 covers bytes 2246 through 2248, 3 bytes.
    /// </summary>
    public static string ll()
    {
        return f.cache[164] != null ? f.cache[164] : f.Decode(164, 2246, 3);
    }

    /// <summary>
    /// Slot 165 reads the 9 bytes from 2249 to 2257.
    /// </summary>
    public static string lm()
    {
        return f.cache[165] != null ? f.cache[165] : f.Decode(165, 2249, 9);
    }

    /// <summary>
    /// Slot 166 covers bytes 2258 through 2262, 5 bytes.
    /// </summary>
    public static string ln()
    {
        return f.cache[166] != null ? f.cache[166] : f.Decode(166, 2258, 5);
    }

    /// <summary>
    /// Slot 167 reads bytes 2263 to 2291, 29 bytes.
    /// </summary>
    public static string lo()
    {
        return f.cache[167] != null ? f.cache[167] : f.Decode(167, 2263, 29);
    }

    /// <summary>
    /// Slot 168 covers bytes 2292 through 2301, 10 bytes.
    /// </summary>
    public static string lp()
    {
        return f.cache[168] != null ? f.cache[168] : f.Decode(168, 2292, 10);
    }

    /// <summary>
    /// Slot 169 reads bytes 2302 to 2330, 29 bytes.
    /// </summary>
    public static string lq()
    {
        return f.cache[169] != null ? f.cache[169] : f.Decode(169, 2302, 29);
    }

    /// <summary>
    /// Slot 170 covers the 6 bytes from 2331 through 2336.
    /// </summary>
    public static string lr()
    {
        return f.cache[170] != null ? f.cache[170] : f.Decode(170, 2331, 6);
    }

    /// <summary>
    /// Slot 171 reads bytes 2337 to 2365, 29 bytes, and is cached after the first call.
    /// </summary>
    public static string ls()
    {
        return f.cache[171] != null ? f.cache[171] : f.Decode(171, 2337, 29);
    }

    /// <summary>
    /// Slot 172 covers bytes 2366 through 2384, 19 bytes.
    /// </summary>
    public static string lt()
    {
        return f.cache[172] != null ? f.cache[172] : f.Decode(172, 2366, 19);
    }

    /// <summary>
    /// Slot 173 reads bytes 2385 to 2387, 3 bytes.
    /// </summary>
    public static string lu()
    {
        return f.cache[173] != null ? f.cache[173] : f.Decode(173, 2385, 3);
    }

    /// <summary>
    /// Slot 174 covers bytes 2388 through 2400, 13 bytes.
    /// </summary>
    public static string lv()
    {
        return f.cache[174] != null ? f.cache[174] : f.Decode(174, 2388, 13);
    }

    /// <summary>
    /// Slot 175 reads the 9 bytes from 2401 to 2409.
    /// </summary>
    public static string lw()
    {
        return f.cache[175] != null ? f.cache[175] : f.Decode(175, 2401, 9);
    }

    /// <summary>
    /// Slot 176 covers bytes 2410 through 2419, 10 bytes.
    /// </summary>
    public static string lx()
    {
        return f.cache[176] != null ? f.cache[176] : f.Decode(176, 2410, 10);
    }

    /// <summary>
    /// Slot 177 reads bytes 2420 to 2429, 10 bytes.
    /// </summary>
    public static string ly()
    {
        return f.cache[177] != null ? f.cache[177] : f.Decode(177, 2420, 10);
    }

    /// <summary>
    /// Slot 178 covers bytes 2430 through 2445, 16 bytes.
    /// </summary>
    public static string lz()
    {
        return f.cache[178] != null ? f.cache[178] : f.Decode(178, 2430, 16);
    }

    /// <summary>
    /// Slot 179 is the single byte at 2446, which gives one character.
    /// </summary>
    public static string ma()
    {
        return f.cache[179] != null ? f.cache[179] : f.Decode(179, 2446, 1);
    }

    /// <summary>
    /// Slot 180 reads bytes 2447 to 2451, 5 bytes.
    /// </summary>
    public static string mb()
    {
        return f.cache[180] != null ? f.cache[180] : f.Decode(180, 2447, 5);
    }

    /// <summary>
    /// Slot 181 covers the 8 bytes from 2452 through 2459.
    /// </summary>
    public static string mc()
    {
        return f.cache[181] != null ? f.cache[181] : f.Decode(181, 2452, 8);
    }

    /// <summary>
    /// Slot 182 reads bytes 2460 to 2473, 14 bytes.
    /// </summary>
    public static string md()
    {
        return f.cache[182] != null ? f.cache[182] : f.Decode(182, 2460, 14);
    }

    /// <summary>
    /// Slot 183 covers bytes 2474 through 2507, 34 bytes, and is decoded on first use.
    /// </summary>
    public static string me()
    {
        return f.cache[183] != null ? f.cache[183] : f.Decode(183, 2474, 34);
    }

    /// <summary>
    /// Slot 184 reads bytes 2508 to 2512, 5 bytes.
    /// </summary>
    public static string mf()
    {
        return f.cache[184] != null ? f.cache[184] : f.Decode(184, 2508, 5);
    }

    /// <summary>
    /// Slot 185 covers bytes 2513 through 2519, 7 bytes.
    /// </summary>
    public static string mg()
    {
        return f.cache[185] != null ? f.cache[185] : f.Decode(185, 2513, 7);
    }

    /// <summary>
    /// Slot 186 reads the 13 bytes from 2520 to 2532.
    /// </summary>
    public static string mh()
    {
        return f.cache[186] != null ? f.cache[186] : f.Decode(186, 2520, 13);
    }

    /// <summary>
    /// Slot 187 covers bytes 2533 through 2544, 12 bytes.
    /// </summary>
    public static string mi()
    {
        return f.cache[187] != null ? f.cache[187] : f.Decode(187, 2533, 12);
    }

    /// <summary>
    /// Slot 188 reads bytes 2545 to 2556, 12 bytes.
    /// </summary>
    public static string mj()
    {
        return f.cache[188] != null ? f.cache[188] : f.Decode(188, 2545, 12);
    }

    /// <summary>
    /// Slot 189 covers bytes 2557 through 2568, 12 bytes.
    /// </summary>
    public static string mk()
    {
        return f.cache[189] != null ? f.cache[189] : f.Decode(189, 2557, 12);
    }

    /// <summary>
    /// Slot 190 reads bytes 2569 to 2584, 16 bytes.
    /// </summary>
    public static string ml()
    {
        return f.cache[190] != null ? f.cache[190] : f.Decode(190, 2569, 16);
    }

    /// <summary>
    /// Slot 191 covers the 16 bytes from 2585 through 2600.
    /// </summary>
    public static string mm()
    {
        return f.cache[191] != null ? f.cache[191] : f.Decode(191, 2585, 16);
    }

    /// <summary>
    /// Slot 192 reads bytes 2601 to 2605, 5 bytes.
    /// </summary>
    public static string mn()
    {
        return f.cache[192] != null ? f.cache[192] : f.Decode(192, 2601, 5);
    }

    /// <summary>
    /// Slot 193 covers bytes 2606 through 2656, 51 bytes. It is cached in `cache[193]` after the
    /// first call.
    /// </summary>
    public static string mo()
    {
        return f.cache[193] != null ? f.cache[193] : f.Decode(193, 2606, 51);
    }

    /// <summary>
    /// Slot 194 reads bytes 2657 to 2662, 6 bytes.
    /// </summary>
    public static string mp()
    {
        return f.cache[194] != null ? f.cache[194] : f.Decode(194, 2657, 6);
    }

    /// <summary>
    /// Slot 195 covers bytes 2663 through 2670, 8 bytes.
    /// </summary>
    public static string mq()
    {
        return f.cache[195] != null ? f.cache[195] : f.Decode(195, 2663, 8);
    }

    /// <summary>
    /// Slot 196 reads the 2 bytes at 2671 and 2672.
    /// </summary>
    public static string mr()
    {
        return f.cache[196] != null ? f.cache[196] : f.Decode(196, 2671, 2);
    }

    /// <summary>
    /// Slot 197 covers bytes 2673 through 2683, 11 bytes.
    /// </summary>
    public static string ms()
    {
        return f.cache[197] != null ? f.cache[197] : f.Decode(197, 2673, 11);
    }

    /// <summary>
    /// Slot 198 reads bytes 2684 to 2698, 15 bytes.
    /// </summary>
    public static string mt()
    {
        return f.cache[198] != null ? f.cache[198] : f.Decode(198, 2684, 15);
    }

    /// <summary>
    /// Slot 199 covers bytes 2699 through 2710, 12 bytes.
    /// </summary>
    public static string mu()
    {
        return f.cache[199] != null ? f.cache[199] : f.Decode(199, 2699, 12);
    }

    /// <summary>
    /// Slot 200 reads bytes 2711 to 2713, 3 bytes.
    /// </summary>
    public static string mv()
    {
        return f.cache[200] != null ? f.cache[200] : f.Decode(200, 2711, 3);
    }

    /// <summary>
    /// Slot 201 covers the 19 bytes from 2714 through 2732.
    /// </summary>
    public static string mw()
    {
        return f.cache[201] != null ? f.cache[201] : f.Decode(201, 2714, 19);
    }

    /// <summary>
    /// Slot 202 reads bytes 2733 to 2743, 11 bytes.
    /// </summary>
    public static string mx()
    {
        return f.cache[202] != null ? f.cache[202] : f.Decode(202, 2733, 11);
    }

    /// <summary>
    /// Slot 203 covers bytes 2744 through 2755, 12 bytes.
    /// </summary>
    public static string my()
    {
        return f.cache[203] != null ? f.cache[203] : f.Decode(203, 2744, 12);
    }

    /// <summary>
    /// Slot 204 reads bytes 2756 to 2760, 5 bytes.
    /// </summary>
    public static string mz()
    {
        return f.cache[204] != null ? f.cache[204] : f.Decode(204, 2756, 5);
    }

    /// <summary>
    /// Slot 205 covers bytes 2761 through 2770, 10 bytes.
    /// </summary>
    public static string na()
    {
        return f.cache[205] != null ? f.cache[205] : f.Decode(205, 2761, 10);
    }

    /// <summary>
    /// Slot 206 reads the 6 bytes from 2771 to 2776.
    /// </summary>
    public static string nb()
    {
        return f.cache[206] != null ? f.cache[206] : f.Decode(206, 2771, 6);
    }

    /// <summary>
    /// Slot 207 covers bytes 2777 through 2782, 6 bytes.
    /// </summary>
    public static string nc()
    {
        return f.cache[207] != null ? f.cache[207] : f.Decode(207, 2777, 6);
    }

    /// <summary>
    /// Slot 208 reads bytes 2783 to 2787, 5 bytes.
    /// </summary>
    public static string nd()
    {
        return f.cache[208] != null ? f.cache[208] : f.Decode(208, 2783, 5);
    }

    /// <summary>
    /// Slot 209 covers bytes 2788 through 2793, 6 bytes.
    /// </summary>
    public static string ne()
    {
        return f.cache[209] != null ? f.cache[209] : f.Decode(209, 2788, 6);
    }

    /// <summary>
    /// Slot 210 reads bytes 2794 to 2800, 7 bytes.
    /// </summary>
    public static string nf()
    {
        return f.cache[210] != null ? f.cache[210] : f.Decode(210, 2794, 7);
    }

    /// <summary>
    /// Slot 211 covers the 6 bytes from 2801 through 2806.
    /// </summary>
    public static string ng()
    {
        return f.cache[211] != null ? f.cache[211] : f.Decode(211, 2801, 6);
    }

    /// <summary>
    /// Slot 212 reads bytes 2807 to 2816, 10 bytes.
    /// </summary>
    public static string nh()
    {
        return f.cache[212] != null ? f.cache[212] : f.Decode(212, 2807, 10);
    }

    /// <summary>
    /// Slot 213 covers bytes 2817 through 2822, 6 bytes.
    /// </summary>
    public static string ni()
    {
        return f.cache[213] != null ? f.cache[213] : f.Decode(213, 2817, 6);
    }

    /// <summary>
    /// Slot 214 reads bytes 2823 to 2829, 7 bytes.
    /// </summary>
    public static string nj()
    {
        return f.cache[214] != null ? f.cache[214] : f.Decode(214, 2823, 7);
    }

    /// <summary>
    /// Slot 215 covers bytes 2830 through 2835, 6 bytes.
    /// </summary>
    public static string nk()
    {
        return f.cache[215] != null ? f.cache[215] : f.Decode(215, 2830, 6);
    }

    /// <summary>
    /// Slot 216 reads the 6 bytes from 2836 to 2841.
    /// </summary>
    public static string nl()
    {
        return f.cache[216] != null ? f.cache[216] : f.Decode(216, 2836, 6);
    }

    /// <summary>
    /// Slot 217 covers bytes 2842 through 2848, 7 bytes.
    /// </summary>
    public static string nm()
    {
        return f.cache[217] != null ? f.cache[217] : f.Decode(217, 2842, 7);
    }

    /// <summary>
    /// Slot 218 reads bytes 2849 to 2854, 6 bytes.
    /// </summary>
    public static string nn()
    {
        return f.cache[218] != null ? f.cache[218] : f.Decode(218, 2849, 6);
    }

    /// <summary>
    /// Slot 219 covers bytes 2855 through 2866, 12 bytes.
    /// </summary>
    public static string no()
    {
        return f.cache[219] != null ? f.cache[219] : f.Decode(219, 2855, 12);
    }

    /// <summary>
    /// Slot 220 reads bytes 2867 to 2870, 4 bytes.
    /// </summary>
    public static string np()
    {
        return f.cache[220] != null ? f.cache[220] : f.Decode(220, 2867, 4);
    }

    /// <summary>
    /// Slot 221 covers the 3 bytes from 2871 through 2873.
    /// </summary>
    public static string nq()
    {
        return f.cache[221] != null ? f.cache[221] : f.Decode(221, 2871, 3);
    }

    /// <summary>
    /// Slot 222 reads bytes 2874 to 2878, 5 bytes.
    /// </summary>
    public static string nr()
    {
        return f.cache[222] != null ? f.cache[222] : f.Decode(222, 2874, 5);
    }

    /// <summary>
    /// Slot 223 covers bytes 2879 through 2884, 6 bytes.
    /// </summary>
    public static string ns()
    {
        return f.cache[223] != null ? f.cache[223] : f.Decode(223, 2879, 6);
    }

    /// <summary>
    /// Slot 224 reads bytes 2885 to 2915, 31 bytes, and is decoded once only.
    /// </summary>
    public static string nt()
    {
        return f.cache[224] != null ? f.cache[224] : f.Decode(224, 2885, 31);
    }

    /// <summary>
    /// Slot 225 covers bytes 2916 through 2941, 26 bytes.
    /// </summary>
    public static string nu()
    {
        return f.cache[225] != null ? f.cache[225] : f.Decode(225, 2916, 26);
    }

    /// <summary>
    /// Slot 226 is the last slot. It reads bytes 2942 to 2986, 45 bytes, which ends exactly at the
    /// final index of the 2987-byte table. A longer length here would make `Decode` throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    public static string nv()
    {
        return f.cache[226] != null ? f.cache[226] : f.Decode(226, 2942, 45);
    }

    /// <summary>
    /// Only the accessors call this, and each passes the same slot number it checked in `cache`. A
    /// mismatch would leave the checked slot null, so that accessor would decode again on every
    /// call. The length counts bytes, not characters, so a range holding multi-byte UTF-8 sequences
    /// yields fewer characters than its length.
    /// </summary>
    private static string Decode(int slot, int offset, int length)
    {
        // Bytes that do not form valid UTF-8 come out as replacement characters rather than
        // causing an exception. An offset and length that run past the end of `data` throw
        // ArgumentOutOfRangeException, and nothing is cached.
        string value = Encoding.UTF8.GetString(f.data, offset, length);
        // Storing the result is what makes later accessor calls skip decoding. If two threads
        // reach a null slot together, both decode the same bytes, each stores an equal string, and
        // the last write is the one kept.
        f.cache[slot] = value;
        // The first caller receives the same instance that was just stored, so it matches what
        // later calls read from `cache`.
        return value;
    }
}
