namespace FT
{
    /// <summary>
    /// Base class of the pages
    /// </summary>
    public class BasePageUI : System.Web.UI.Page
    {
    }
}
