/*
 * Concrete property type that adds nothing to PropertyBase; its constructor passes the key and
 * value straight to the base.
 */
namespace Ixsato.Quadri.TaskConnector.DB
{
    public class GenericProperty : PropertyBase
    {
        public GenericProperty(string key, string value) : base(key, value)
        {
        }
    }
}
