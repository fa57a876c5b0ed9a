using LANNOLOR.Solutions.Generic;
using Xunit;

namespace LANNOLOR.Tests
{
    public class ResourceTextTests
    {
        [Fact]
        public void StateDescriptionsAndDefaultExceptionMessageComeFromResources()
        {
            // Ready and Closing always show their resource text; Running shows a set description
            // and falls back to its resource text.
            Assert.Equal("Ready", new State { Type = StateType.Ready, Description = "busy" }.Description);
            Assert.Equal("Closing", new State { Type = StateType.Closing }.Description);
            Assert.Equal("Running", new State { Type = StateType.Running }.Description);
            Assert.Equal("busy", new State { Type = StateType.Running, Description = "busy" }.Description);

            Assert.Equal("Exception Occurred while Processing Input.", new DSSProcessingException().Message);
        }
    }
}
