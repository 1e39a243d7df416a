/*
 * Checks that each encodeClass decoder keeps a character whose bytes are split across two calls.
 * For UTF-8 it also checks how broken sequences are dropped.
 */
using System;
using Xunit;

namespace igeterm.Tests
{
    /// <summary>
    /// encodeClassの変換規則を、バイト列を二回に分けて渡して確かめます。
    /// </summary>
    public class encodeTest
    {
        /// <summary>
        /// dataを前半と後半に分けて、後半はindexを付けて変換します。
        /// </summary>
        private static string split(Func<byte[], int, int, string> get, params byte[] data)
        {
            // For an odd length the second call gets the extra byte. For example, 3 bytes are
            // split as 1 and 2.
            int half = data.Length / 2;
            return get(data, 0, half) + get(data, half, data.Length - half);
        }

        [Fact]
        public void rules()
        {
            encodeClass encode = new encodeClass();

            // 0x41 is decoded alone, while 0x82 must be held until 0xa0 arrives in the second
            // call.
            Assert.Equal("Aあ", split(encode.GetStringSJIS, 0x41, 0x82, 0xa0));
            Assert.Equal("A中", split(encode.GetStringBig5, 0x41, 0xa4, 0xa4));
            // 終わらない列のあとの先頭バイト、前のない継続バイト、4バイトの文字
            Assert.Equal("é", split(encode.GetStringUTF8, 0xe3, 0x81, 0xc3, 0xa9));
            Assert.Equal("é", split(encode.GetStringUTF8, 0x81, 0xc3, 0xa9));
            // half is 3, so the four-byte character is split as f0 9f 98 | 80, with c3 a9
            // following in the same call.
            Assert.Equal("😀é", split(encode.GetStringUTF8, 0xf0, 0x9f, 0x98, 0x80, 0xc3, 0xa9));
        }
    }
}
