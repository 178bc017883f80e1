/*
 * Adds a get-or-create lookup to XElement: the first direct child with the given name is returned,
 * or a new empty one is appended.
 */
using System.Xml.Linq;

namespace MugShots
{
    public static class Extensions
    {
        public static XElement GetOrCreateElement(this XElement element, XName name)
        {
            XElement result = element.Element(name);

            // If there's no such element, create one
            if (result == null)
            {
                result = new XElement(name);
                element.Add(result);
            }

            return result;
        }
    }
}
