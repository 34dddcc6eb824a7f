/*
 * A BaseItem with nothing added, used for each entry in Family.Members.
 */
namespace SilverlightApplication1
{
    public class Member : BaseItem
    {
        public Member()
        {
        }
    }
}
