using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace Kontrolki
{
    /// <summary>
    /// Ustawienia edytora GridLookUpEditLista; zarejestrowane pod nazwą edytora, żeby edytor
    /// i jego repozytorium (także w kolumnach siatki) tworzyły się w parze.
    /// </summary>
    public class RepositoryItemGridLookUpEditLista : RepositoryItemGridLookUpEdit
    {
        public const string NazwaEdytora = "GridLookUpEditLista";

        static RepositoryItemGridLookUpEditLista()
        {
            RegisterCustomRepository();
        }

        public override string EditorTypeName
        {
            get { return NazwaEdytora; }
        }

        /// <summary>
        /// Rejestruje edytor raz; kolejne wywołania nic nie zmieniają.
        /// </summary>
        public static void RegisterCustomRepository()
        {
            if (EditorRegistrationInfo.Default.Editors.Contains(NazwaEdytora))
            {
                return;
            }
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(NazwaEdytora, typeof(GridLookUpEditLista), typeof(RepositoryItemGridLookUpEditLista), null, null, true));
        }
    }
}
