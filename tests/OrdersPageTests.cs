/*
 * Starts the whole app in memory and checks the rendered grid page, a create, update, read and
 * delete round trip, and the remote code check. The class fixture shares one app and its static
 * order list across these tests, so the round trip expects id 31 and removes that order at the
 * end.
 */
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace GridValidationDemo.Tests
{
    public class OrdersPageTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly HttpClient client;

        public OrdersPageTests(WebApplicationFactory<Program> factory)
        {
            client = factory.CreateClient();
        }

        [Fact]
        public async Task PageWritesTheGridWithItsPopupEditor()
        {
            var page = await client.GetStringAsync("/");
            Assert.Contains("\"destroy\":{\"url\":\"/Grid/DestroyOrders\"}", page);
            Assert.Contains("data-val-remote-url=\\u0022/Grid/IsCode_Available\\u0022", page);
        }

        [Fact]
        public async Task OrderIsCreatedUpdatedReadAndDeleted()
        {
            Assert.Contains("\"OrderID\":31,", await Post("CreateOrders", "Code=N1"));
            await Post("UpdateOrders", "OrderID=31&Code=N2");
            var read = await Post("Orders_Read", "");
            Assert.Contains("\"Code\":\"N2\"", read);
            Assert.DoesNotContain("\"Code\":\"N1\"", read);
            await Post("DestroyOrders", "OrderID=31");
            Assert.DoesNotContain("\"OrderID\":31,", await Post("Orders_Read", ""));
        }

        [Fact]
        public async Task CodeCheckRefusesATakenCodeButNotTheOrdersOwn()
        {
            // An order's own code counts as free, so the body is true, while the same code under
            // another id gets the message naming it.
            Assert.Equal("true", await client.GetStringAsync("/Grid/IsCode_Available?Code=C2&id=2"));
            Assert.Contains("C2", await client.GetStringAsync("/Grid/IsCode_Available?Code=C2&id=3"));
        }

        private async Task<string> Post(string action, string form)
        {
            var response = await client.PostAsync("/Grid/" + action, new StringContent(form, null, "application/x-www-form-urlencoded"));
            return await response.Content.ReadAsStringAsync();
        }
    }
}
