/*
 * Pairs a view choice with its display name; ToString supplies the text a combo box shows for the
 * item.
 */
namespace VeldeVan
{
    // 視点コンボボックスの項目
    class LookAtItem
    {
        private string Name;
        internal LookAt LookAt;

        internal LookAtItem(string Name, LookAt LookAt)
        {
            this.Name = Name;
            this.LookAt = LookAt;
        }
        public override string ToString()
        {
            return this.Name;
        }
    }
}
