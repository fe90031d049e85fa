/*
 * Checks General's self-contained helpers: string cutting, MD5 hashing and check-code generation,
 * each run with no database or request.
 */
using System.Linq;
using Xunit;

namespace Tests
{
    public class StringDealTests
    {
        [Fact]
        public void CutString_AppendsTheTailOfItsType()
        {
            var deal = new General.StringDeal();
            // The third argument picks the tail: 1 adds ..., 2 adds ......, and 0 adds nothing.
            // Text no longer than the limit is returned whole, with no tail.
            Assert.Equal("abc...", deal.CutString("abcdef", 3, 1));
            Assert.Equal("abc......", deal.CutString("abcdef", 3, 2));
            Assert.Equal("abc", deal.CutString("abcdef", 3, 0));
            Assert.Equal("abc", deal.CutString("abc", 3, 1));
        }
    }

    public class EncryptionTests
    {
        [Fact]
        public void MD5_IsUpperCaseHex()
        {
            // Pins the digest to uppercase hexadecimal.
            Assert.Equal("21232F297A57A5A743894A0E4A801FC3", new General.Encryption().MD5("admin"));
        }
    }

    public class CheckCodeTests
    {
        [Fact]
        public void CreateCheckCode_GivesNCharactersOfItsSetWithNoEqualNeighbours()
        {
            const string set = "023456789ABCDEFGHJKLMNPQRSTUVWXYZ";
            var code = new General.CheckCode().CreateCheckCode(6);
            Assert.Equal(6, code.Length);
            // Each character must come from the set and differ from the one before it.
            Assert.All(code, c => Assert.Contains(c, set));
            for (int i = 1; i < code.Length; i++)
                Assert.NotEqual(code[i - 1], code[i]);
        }
    }
}
