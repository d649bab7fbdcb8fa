using System;

namespace Sticky_Notes
{
    public class TableSticky_Note
    {
        public int Id { get; set; }
        public string content { get; set; }
        public byte[] ink_canvas { get; set; } //يحفظ العرض اللوني والخطي لللوحة  على شكل مصفوفة ثنائية

        public DateTime? date { get; set; }
        public string background { get; set; }
        public bool isPinned { get; set; }
        /// <summary>
        /// 0 means text kept in content; 1 means a drawing kept as PNG bytes in ink_canvas.
        /// </summary>
        public int mod { set; get; } //نوع العرض , حيث سيكون هناك نمطين: العرض الخطي InkCanvas والثاني العرض النصي
    }
}
