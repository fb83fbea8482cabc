/*
 * Pairs a name with a sprite. Name is private, so only code inside the class can use it.
 */
namespace WindowsGame1
{
    class Power
    {
        string name;
        Sprite sprite;

        string Name
        {
            get { return name; }
            set { name = value; }
        }

        public Power(string wname, Sprite wsprite)
        {
            name = wname;
            sprite = wsprite;
        }
    }
}
