/*
 * Creates one shared data-access object per editor table type (plans, keywords, ideas and
 * accounts) at type initialisation, reused by every caller.
 */
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.EditorDB;

namespace Editor.BLL.Factory
{
    public static class DalFactory
    {
        public static class EditorDB
        {
            public static readonly IEditorDal<MPlan> Plan = new EditorDal<MPlan>();
            public static readonly IEditorDal<MKeyword> Keyword = new EditorDal<MKeyword>();
            public static readonly IEditorDal<MIdea> Idea = new EditorDal<MIdea>();
            public static readonly IEditorDal<MAccount> Account = new EditorDal<MAccount>();
        }
    }
}
