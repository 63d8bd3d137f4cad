/*
 * Pins the behaviour of the ConvertHelper, EnumHelper, SecurityHelper, SerializeHelper and
 * TraceHelper utilities. Each test feeds known input and asserts the exact output, including the
 * defaults given for null or unparsable text. Parallel test runs are switched off for the
 * assembly. The trace test attaches its own listener to the global Trace.Listeners and removes it
 * in a finally block.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FennoNex.Framework.Common.Tests
{
    /// <summary>
    /// Red carries a Description attribute and Green has none, so the description test covers both
    /// lookup paths.
    /// </summary>
    public enum Colour
    {
        [Description("红色")]
        Red,
        Green
    }

    public class HelpersTests
    {
        /// <summary>
        /// The "yes" row shows that other words are not read as true, and the null row gives false
        /// instead of an exception.
        /// </summary>
        [Theory]
        [InlineData("T", true)]
        [InlineData("f", false)]
        [InlineData("True", true)]
        [InlineData("yes", false)]
        [InlineData(null, false)]
        public void ToBoolean_ReadsTOrFAndBooleanText(string source, bool expected)
        {
            Assert.Equal(expected, ConvertHelper.ToBoolean(source));
        }

        [Fact]
        public void Conversions_ParseValidText()
        {
            Assert.Equal((byte)200, ConvertHelper.ToByte("200"));
            Assert.Equal(new DateTime(2026, 12, 13), ConvertHelper.ToDateTime("2026-12-13"));
            Assert.Equal(new DateTime(2026, 12, 13), ConvertHelper.ToDateTimeOrNull("2026-12-13"));
            Assert.Equal(12.5m, ConvertHelper.ToDecimal("12.5"));
            Assert.Equal(12.5m, ConvertHelper.ToDecimalOrNull("12.5"));
            Assert.Equal(-42, ConvertHelper.ToInt32("-42"));
            Assert.Equal(-42, ConvertHelper.ToInt32OrNull("-42"));
            Assert.Equal(5000000000L, ConvertHelper.ToInt64("5000000000"));
            Assert.Equal(1.5f, ConvertHelper.ToSingle("1.5"));
            Assert.Equal(1.5f, ConvertHelper.ToSingleOrNull("1.5"));
            Assert.Equal("7", ConvertHelper.ToString(7));
            Assert.Equal("7", ConvertHelper.ToStringOrNull(7));
            Assert.Equal("T", ConvertHelper.ToTOrF(true));
            Assert.Equal("F", ConvertHelper.ToTOrF(false));
        }

        /// <summary>
        /// Both rows must give the type's default from the plain methods and null from the OrNull
        /// variants. A failed parse and a parsed zero therefore look alike except through the
        /// OrNull forms.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("abc")]
        public void Conversions_GiveDefaultForNullOrUnparsable(string source)
        {
            Assert.Equal((byte)0, ConvertHelper.ToByte(source));
            Assert.Equal(new DateTime(), ConvertHelper.ToDateTime(source));
            Assert.Null(ConvertHelper.ToDateTimeOrNull(source));
            Assert.Equal(0m, ConvertHelper.ToDecimal(source));
            Assert.Null(ConvertHelper.ToDecimalOrNull(source));
            Assert.Equal(0, ConvertHelper.ToInt32(source));
            Assert.Null(ConvertHelper.ToInt32OrNull(source));
            Assert.Equal(0L, ConvertHelper.ToInt64(source));
            Assert.Equal(0f, ConvertHelper.ToSingle(source));
            Assert.Null(ConvertHelper.ToSingleOrNull(source));
        }

        [Fact]
        public void ToString_GivesEmptyOrNullForNull()
        {
            Assert.Equal("", ConvertHelper.ToString(null));
            Assert.Null(ConvertHelper.ToStringOrNull(null));
        }

        /// <summary>
        /// The 2.5 row goes up to 3 rather than to the even 2 that banker's rounding would give,
        /// and 2.4 drops to 2.
        /// </summary>
        [Theory]
        [InlineData("7", 7)]
        [InlineData("2.5", 3)]
        [InlineData("2.4", 2)]
        [InlineData(null, 0)]
        public void ToInt32Round_RoundsHalfUp(string source, int expected)
        {
            Assert.Equal(expected, ConvertHelper.ToInt32Round(source));
        }

        /// <summary>
        /// The object overload accepts date text: the string is expected to give 7, Sunday under
        /// Monday-first numbering, while text that is not a date gives 0 instead of throwing.
        /// </summary>
        [Fact]
        public void ToWeek_NumbersMondayOneToSundaySeven()
        {
            Assert.Equal(1, ConvertHelper.ToWeek(DayOfWeek.Monday));
            Assert.Equal(7, ConvertHelper.ToWeek(DayOfWeek.Sunday));
            Assert.Equal(7, ConvertHelper.ToWeek((object)"2026-12-13"));
            Assert.Equal(0, ConvertHelper.ToWeek((object)"not a date"));
        }

        /// <summary>
        /// Each amount runs through both the decimal and double overloads, which must agree. The
        /// rows cover a single digit, a zero run inside a group (10005), a whole group of zeros
        /// with no zero character written (100000), a zero across the 亿 boundary, jiao and fen, a
        /// negative prefix, and an amount with no 圆 part.
        /// </summary>
        [Theory]
        [InlineData("5", "伍圆整")]
        [InlineData("123", "壹佰贰拾叁圆整")]
        [InlineData("10005", "壹萬零伍圆整")]
        [InlineData("100000", "壹拾萬圆整")]
        [InlineData("100000001", "壹亿零壹圆整")]
        [InlineData("1234.56", "壹仟贰佰叁拾肆圆伍角陆分")]
        [InlineData("-12.3", "【负】壹拾贰圆叁角")]
        [InlineData("0.5", "伍角")]
        public void ToRMB_WritesAmountInChineseCapitals(string money, string expected)
        {
            Assert.Equal(expected, ConvertHelper.ToRMB(decimal.Parse(money)));
            Assert.Equal(expected, ConvertHelper.ToRMB(double.Parse(money)));
        }

        /// <summary>
        /// (Colour)99 is not a defined member, so it has neither a description nor a name, and the
        /// result is the empty string.
        /// </summary>
        [Fact]
        public void GetEnumDescription_GivesDescriptionElseNameElseEmpty()
        {
            Assert.Equal("红色", EnumHelper.GetEnumDescription(Colour.Red));
            Assert.Equal("Green", EnumHelper.GetEnumDescription(Colour.Green));
            Assert.Equal("", EnumHelper.GetEnumDescription((Colour)99));
        }

        /// <summary>
        /// "green" shows that name matching ignores case; an unknown name or null falls back to
        /// Colour.Red, the enum's zero value.
        /// </summary>
        [Theory]
        [InlineData("green", Colour.Green)]
        [InlineData("Purple", Colour.Red)]
        [InlineData(null, Colour.Red)]
        public void ToEnum_ParsesNameInAnyCaseElseDefault(string source, Colour expected)
        {
            Assert.Equal(expected, EnumHelper.ToEnum<string, Colour>(source));
        }

        /// <summary>
        /// Only round trips with matching keys are checked, and the ASCII and UTF-8 method pairs
        /// are never mixed.
        /// </summary>
        [Fact]
        public void Encryption_SameKeyGivesTextBack()
        {
            string ascii = SecurityHelper.EncryptString("Hello, world", "key");
            string utf8 = SecurityHelper.EncryptUTF8String("你好，世界", "密钥");

            Assert.NotEqual("Hello, world", ascii);
            Assert.Equal("Hello, world", SecurityHelper.DecryptString(ascii, "key"));
            Assert.Equal("你好，世界", SecurityHelper.DecryptUTF8String(utf8, "密钥"));
        }

        /// <summary>
        /// UserEntity here is the fixture declared beside ORMapingTests in this namespace; the text
        /// and binary pairs are checked the same way.
        /// </summary>
        [Fact]
        public void Serialization_GivesEntityWithItsValuesBack()
        {
            UserEntity entity = new UserEntity { UserId = 3, UserName = "张三" };

            UserEntity fromText = (UserEntity)SerializeHelper.DeserializeData(SerializeHelper.SerializeData(entity));
            UserEntity fromBytes = (UserEntity)SerializeHelper.DeserializeDataBinary(SerializeHelper.SerializeDataBinary(entity));

            foreach (UserEntity copy in new[] { fromText, fromBytes })
            {
                Assert.Equal(3, copy.UserId);
                Assert.Equal("张三", copy.UserName);
            }
        }

        /// <summary>
        /// Trace.Listeners is process-wide, so the listener is removed in finally even if the write
        /// throws. Flush must run before the StringWriter is read.
        /// </summary>
        [Fact]
        public void TraceWriteLine_ReachesListenersUnderCategory()
        {
            StringWriter output = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(output);
            Trace.Listeners.Add(listener);
            try
            {
                TraceHelper.WriteLine("started", "Job");
                listener.Flush();
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }

            Assert.Contains("【Job】: started", output.ToString());
        }
    }
}
