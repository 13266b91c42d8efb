/*
 * Renders the Index view, the page the tests fetch at the site root.
 */
using Microsoft.AspNetCore.Mvc;

namespace GridValidationDemo.Controllers
{
    public class HomeController : Controller
    {
        public IActionResult Index()
        {
            return View();
        }
    }
}
