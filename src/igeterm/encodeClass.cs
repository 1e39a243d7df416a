/*
 * Decodes byte chunks that arrive piece by piece as Shift_JIS, UTF-8 or Big5 text, holding back an
 * incomplete multibyte character at a chunk's end so it joins the first bytes of the next call.
 * All three decoders share one carry buffer, so bytes left by one method are prefixed to the next
 * call of any method unless ClearBuffer runs first. Each call copies only complete characters into
 * a scratch array and decodes that with the framework Encoding.
 */
using System;
using System.Text;

namespace igeterm
{
    /// <summary>
    /// 文字コードをリアルタイムで変換するクラスを
    /// いれます
    /// </summary>
    class encodeClass
    {
        /// <summary>
        /// Carry buffer: old[0] holds a lead byte, and old[1] and old[2] hold UTF-8 continuation
        /// bytes. Zero means empty, which works because none of these held byte values can be zero.
        /// </summary>
        private byte[] old = new byte[3];

        public encodeClass()
        {

        }

        /// <summary>
        /// Drops any held partial character, so the next call starts with an empty buffer.
        /// </summary>
        public void ClearBuffer()
        {
            old[0] =old[1] = old[2] = 0;
        }

        public  String GetStringSJIS(byte[] data, int index, int count)
        {
            // Sized count + 1 to fit at most one lead byte carried over from the previous call
            // plus every byte of this chunk.
            byte[] sjis_data = new byte[count + 1];

            int sjis_str_count = 0;


            for (int i = index; i < index + count; ++i)
            {
                if (old[0] == 0)
                {
                    // A Shift_JIS lead byte is held and nothing is emitted until its trail byte
                    // arrives, possibly in the next call.
                    if ((data[i] >= 0x81 && data[i] <= 0x9f) || (data[i] >= 0xe0 && data[i] <= 0xef))
                    {
                        old[0] = data[i];
                        continue;
                    }
                    else
                    {
                        sjis_data[sjis_str_count++] = data[i];
                        continue;
                    }
                }
                else
                {
                    // The byte after a held lead is always taken as its trail, without a range
                    // check; for example, 82 A0 emits both bytes as one character.
                    sjis_data[sjis_str_count++] = old[0];
                    sjis_data[sjis_str_count++] = data[i];
                    old[0] = 0;
                }
            }

            return Encoding.GetEncoding("shift_jis").GetString(sjis_data, 0, sjis_str_count);
        }

        public String GetStringUTF8(byte[] data, int index, int count)
        {
            // Single-byte characters and two-, three- or four-byte sequences are copied through
            // once complete; up to three bytes may be held from the last chunk.
            byte[] utf8_data = new byte[ count + 3];

            int utf8_str_count = 0;


            for (int i = index; i < index + count; ++i)
            {
                // A set high bit marks part of a multibyte sequence, while bytes below 0x80 are
                // copied directly.
                if ((data[i] & 0x80) == 0x80)
                {
                    // A byte of the form 11xxxxxx is a lead byte; it starts a new sequence and
                    // discards any unfinished one.
                    if ((data[i] & 0x40) == 0x40)
                    {
                        old[0] = data[i];
                        old[1] = old[2] = 0;
                        continue;                        
                    }
                    else if (old[0] == 0)
                    {
                        // A continuation byte with nothing to finish is discarded.
                        continue;
                    }
                    else if (old[1] == 0)
                    {
                        old[1] = data[i];

                        // A 110xxxxx lead needs only one continuation byte, so the pair is
                        // complete here.
                        if ((old[0] & 0xe0) == 0xc0)
                        {
                            utf8_data[utf8_str_count++] = old[0];
                            utf8_data[utf8_str_count++] = old[1];
                            old[0] = old[1] = old[2] = 0;
                        }

                        continue;
                    }
                    else if (old[2] == 0)
                    {
                        old[2] = data[i];

                        // A 1110xxxx lead completes on its second continuation; for example, E3 81
                        // 82 emits "あ", even when E3 81 ended the previous chunk.
                        if ((old[0] & 0xf0) == 0xe0)
                        {
                            utf8_data[utf8_str_count++] = old[0];
                            utf8_data[utf8_str_count++] = old[1];
                            utf8_data[utf8_str_count++] = old[2];
                            old[0] = old[1] = old[2] = 0;
                        }
                        else if ((old[0] & 0xf8) != 0xf0)
                        {
                            // Here old[0] can only be 11110xxx or 11111xxx. The 11110xxx form
                            // stays held for a third continuation byte, and the 11111xxx form is
                            // dropped.
                            old[0] = old[1] = old[2] = 0;
                        }

                        continue;
                    }
                    else
                    {
                        // Only lead 11110xxx is still held here, and this is its third
                        // continuation byte. Example: F0 9F 98 80 gives "😀".
                        utf8_data[utf8_str_count++] = old[0];
                        utf8_data[utf8_str_count++] = old[1];
                        utf8_data[utf8_str_count++] = old[2];
                        utf8_data[utf8_str_count++] = data[i];
                        old[0] = old[1] = old[2] = 0;
                        continue;
                    }
                }
                else
                {
                    utf8_data[utf8_str_count++] = data[i];
                    continue;
                }
            }

            // An empty chunk, or one that only starts a character, returns an empty string.
            return Encoding.UTF8.GetString(utf8_data, 0, utf8_str_count);

        }

        public String GetStringBig5(byte[] data, int index, int count)
        {
            byte[] big5_data = new byte[count + 1];

            int big5_str_count = 0;


            for (int i = index; i < index + count; ++i)
            {
                if (old[0] == 0)
                {
                    // Big5 lead byte ranges; 0xC7 and 0xC8 fall outside them, so those bytes pass
                    // through as single bytes.
                    if ((data[i] >= 0xa1 && data[i] <= 0xc6) || (data[i] >= 0xc9 && data[i] <= 0xf9))
                    {
                        old[0] = data[i];
                        continue;
                    }
                    else
                    {
                        big5_data[big5_str_count++] = data[i];
                        continue;
                    }
                }
                else
                {
                    big5_data[big5_str_count++] = old[0];
                    big5_data[big5_str_count++] = data[i];
                    old[0] = 0;
                }
            }

            return Encoding.GetEncoding("big5").GetString(big5_data, 0, big5_str_count);
        }
    }
}
