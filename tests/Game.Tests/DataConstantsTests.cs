using Constants;
using Xunit;

namespace Game.Tests
{
    public class DataConstantsTests
    {
        [Fact]
        public void MedalConditionsGiveOneCountPerDifficulty()
        {
            Assert.Equal(new[] { 4, 1, 4, 0 }, DataConstants.MEDAL_CONDITIONS["E17-11"]);
            Assert.Equal(4, DataConstants.MEDAL_CONDITIONS["E17-01"].Length);
        }
    }
}
