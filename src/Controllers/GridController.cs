/*
 * Serves a static in-memory list of thirty sample orders as JSON to the grid's read, create,
 * update and delete calls and to the remote code check, and every request in the process shares
 * that list. Seed order 2, for instance, gets Freight 14.50, code C2 and Madrid.
 */
using GridValidationDemo.Models;
using Microsoft.AspNetCore.Mvc;

namespace GridValidationDemo.Controllers
{
    public class GridController : Controller
    {
        private static readonly List<OrderViewModel> Orders = Enumerable.Range(1, 30).Select(i => new OrderViewModel
        {
            OrderID = i,
            Freight = i * 7.25m,
            OrderDate = new DateTime(2024, 1, 1).AddDays(i * 3),
            Code = "C" + i,
            ShipCity = new[] { "Berlin", "London", "Madrid", "Paris", "Rome" }[i % 5]
        }).ToList();

        public IActionResult Orders_Read()
        {
            return Json(new { Data = Orders, Total = Orders.Count });
        }

        public IActionResult CreateOrders(OrderViewModel order)
        {
            // Ids run one above the highest present, so the first create after seeding gets 31,
            // and an empty list gives 1.
            order.OrderID = Orders.Select(o => o.OrderID).DefaultIfEmpty().Max() + 1;
            Orders.Add(order);
            return Json(new { Data = new[] { order } });
        }

        public IActionResult UpdateOrders(OrderViewModel order)
        {
            Orders[Orders.FindIndex(o => o.OrderID == order.OrderID)] = order;
            return Json(new { Data = new[] { order } });
        }

        public IActionResult DestroyOrders(OrderViewModel order)
        {
            Orders.RemoveAll(o => o.OrderID == order.OrderID);
            return Json(new { Data = new[] { order } });
        }

        public IActionResult IsCode_Available(string Code, int id)
        {
            // Remote validation treats true as valid and shows any returned string as the error,
            // and an order keeping its own code passes because its id is excluded.
            return Json(Orders.Any(o => o.Code == Code && o.OrderID != id) ? $"Code {Code} is already taken." : (object)true);
        }
    }
}
