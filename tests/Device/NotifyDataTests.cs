using System.Collections.Generic;
using AppService.Core;
using Xunit;

namespace Tests.Device
{
    public class NotifyDataTests
    {
        [Fact]
        public void EveryAssignmentNotifiesEvenOfTheSameValue()
        {
            var data = new NotifyData<int>(5);
            var names = new List<string>();
            data.PropertyChanged += (s, e) => names.Add(e.PropertyName);

            data.Value = 5;
            data.Value = 6;

            Assert.Equal(new[] { "Value", "Value" }, names);
            Assert.Equal(6, data.Value);
        }
    }
}
