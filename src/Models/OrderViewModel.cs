/*
 * Holds one order as the grid shows and posts it, and the Remote attribute has client validation
 * ask GridController.IsCode_Available whether a code is free.
 */
using Microsoft.AspNetCore.Mvc;

namespace GridValidationDemo.Models
{
    public class OrderViewModel
    {
        public int OrderID { get; set; }

        public decimal Freight { get; set; }

        public DateTime OrderDate { get; set; }

        [Remote("IsCode_Available", "Grid")]
        public string Code { get; set; }

        public string ShipCity { get; set; }
    }
}

namespace GridValidationDemo.Models.ViewModels
{
}
