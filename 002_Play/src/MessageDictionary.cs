/*
 * An empty class whose only member is a parameterless constructor.
 */
namespace Play
{
    class MessageDictionary
    {
        public MessageDictionary() { }
    }
}
