/*
 * Hands out item icons; each GetDataIcon call loads a new Bitmap from one fixed relative path,
 * whatever the id.
 */
using System.Drawing;

namespace NCharts
{
    public class ItemDataMgr
    {
        public ItemDataMgr()
        { }

        public void Init()
        {
        }

        public Bitmap GetDataIcon(int id)
        {
            Bitmap img = new Bitmap(@"../data/image.png");
            return img;
        }
    }
}
