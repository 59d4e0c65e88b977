using System;
using Brarovo.UI;
using Brarovo.UI.Cron;
using DevExpress.XtraEditors;
using Xunit;
using static Settings.Tests.Screens;

namespace Settings.Tests
{
    /// <summary>
    /// The cron parser's rules, and the cost-correction control's round trip of each schedule kind.
    /// </summary>
    public class CronTests
    {
        [Theory]
        [InlineData("0 0 5 12 * ?", CronExpressionType.Monthly)]
        [InlineData("0 0 3 ? * 2,4", CronExpressionType.Weekly)]
        [InlineData("0 0 7 1/3 * ?", CronExpressionType.DailySingleTime)]
        [InlineData("0 0 6/4 * * ?", CronExpressionType.DailyStartTimeAndInc)]
        [InlineData("0 0 2,5 * * ?", CronExpressionType.DailyTimeList)]
        [InlineData("0 0 7 2/3 * ?", CronExpressionType.Unknown)]
        [InlineData("5 0 10 * * ?", CronExpressionType.Unknown)]
        [InlineData("0 0 10 * 1 ?", CronExpressionType.Unknown)]
        [InlineData("0 0 24 1 * ?", CronExpressionType.Unknown)]
        [InlineData("0 0 10 * *", CronExpressionType.Unknown)]
        public void ExpressionShapesAreClassified(string cron, CronExpressionType type)
        {
            Assert.Equal(type, CronExpressionParser.ParseExpression(cron).ExpressionType);
        }

        [Fact]
        public void ListsAreSortedWithoutRepeatsAndKeepTheirRange()
        {
            var list = CronExpressionParser.ParseToken("9,3,9,40").ValidateRange(0, 23);
            Assert.True(list.IsList);
            Assert.Equal(new[] { 3, 9 }, list.ValueList);
            Assert.Equal("3,9", list.ToString());
            Assert.Equal(CronTokenType.Unknown, CronExpressionParser.ParseToken("30,40").ValidateRange(0, 23).TokenType);
            Assert.Equal(CronTokenType.Unknown, CronExpressionParser.ParseToken("1,").TokenType);
        }

        [Fact]
        public void IncrementsNeedTheValueAndTheStepInRange()
        {
            var token = CronExpressionParser.ParseToken("6/4").ValidateRange(0, 23);
            Assert.Equal(6, token.IntValue);
            Assert.Equal(4, token.Increment);
            Assert.Equal("6/4", token.ToString());
            Assert.Equal(CronTokenType.Unknown, CronExpressionParser.ParseToken("1/40").ValidateRange(1, 31).TokenType);
            Assert.Equal(CronTokenType.Unknown, CronExpressionParser.ParseToken("40/1").ValidateRange(1, 31).TokenType);
            Assert.ThrowsAny<Exception>(() => CronExpressionParser.ParseToken("7").Increment);
        }

        [Theory]
        [InlineData("")]
        [InlineData("123")]
        [InlineData("1-5")]
        [InlineData("1/")]
        [InlineData("L")]
        public void MalformedTokensAreUnknownAndCannotBeWritten(string text)
        {
            var token = CronExpressionParser.ParseToken(text);
            Assert.Equal(CronTokenType.Unknown, token.TokenType);
            Assert.Throws<ArgumentOutOfRangeException>(() => token.ToString());
        }

        [Fact]
        public void WildcardsAreSinglesThatAreNoNumbers()
        {
            Assert.True(CronExpressionParser.ParseToken("*").SingleValueIsAll);
            Assert.True(CronExpressionParser.ParseToken("?").SingleValueIsAny);
            Assert.False(CronExpressionParser.ParseToken("?").SingleValueIsInt);
            var all = CronExpressionParser.ParseToken("*");
            Assert.Same(all, all.ValidateRange(1, 7));
        }

        [Theory]
        [InlineData("0 0 5 12 * ?", "radioButtonMonthly", "0 0 5 12 * ?")]
        [InlineData("0 0 3 ? * 1,2,4", "radioButtonWeekly", "0 0 3 ? * 2,4,1")]
        [InlineData("0 0 7 1/3 * ?", "radioButtonDailySingleTime", "0 0 7 1/3 * ?")]
        [InlineData("0 0 6/4 * * ?", "radioButtonDailyStartTimeAndInc", "0 0 6/4 * * ?")]
        [InlineData("0 0 2,5 * * ?", "radioButtonDailyTimeList", "0 0 2,5 * * ?")]
        [InlineData("0 30 10 * * ?", "radioButtonCron", "0 30 10 * * ?")]
        public void EachScheduleKindReadsBackIntoTheSameChoice(string cron, string radio, string written)
        {
            using (var control = new CostCorrectionSettingsControl())
            {
                control.CorrectionType = CostCorrectionType.Schedule;
                control.CronExpression = cron;
                Assert.True(Field<CheckEdit>(control, radio).Checked);
                Assert.Equal(CostCorrectionType.Schedule, control.CorrectionType);
                // The week is written from Monday, so Sunday (1) comes last.
                Assert.Equal(written, control.CronExpression);
            }
        }
    }
}
