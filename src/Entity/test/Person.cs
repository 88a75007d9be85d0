/*
 * Plain holder of four auto-properties; unset strings stay null, unset Age stays zero.
 */
namespace MiniDtu_Pro.Entity.test
{
    public class Person
    {
        public string Name { get; set; }
        public int Age { get; set; }
        public string Gender { get; set; }
        public string Email { get; set; }
    }
}
