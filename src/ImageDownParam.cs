/*
 * Carries one image download's save location, names, source URL and Referer value.
 */
namespace app
{
    public class ImageDownParam
    {
        public string SavePath { get; set; }
        public string MainName { get; set; }

        public string ImageName { get; set; }

        public string ImageUrl { get; set; }

        public string Referer { get; set; }
    }
}
