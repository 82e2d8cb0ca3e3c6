using System.ComponentModel;

namespace Lanlavik.ComponentModel
{
    /// <summary>
    /// Values start at 1, so default(ObjectScope) is 0 and matches no member. Private and Local are
    /// hidden from IntelliSense but can still be used.
    /// </summary>
    public enum ObjectScope: int
    {
        /// <summary>
        /// Une description de type 'Application' précise que l'objet crée par cette description est partagé par
        /// toute l'application.
        /// </summary>
        Application = 1,
        /// <summary>
        /// Une descritpion de type 'Context' précise que l'objet crée par cette description est partagé
        /// dans un contexte donné
        /// </summary>
        Context     = 2,
        /// <summary>
        /// Une description de type 'Private' précise que l'objet crée par cette description n'a jamais être partagé et donc toujours être
        /// instancié par la description
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        Private     = 3,
        /// <summary>
        /// A réserver aux packages d' Infragistics uniquement =)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        Local       = 4,
        /// <summary>Partagé par tout le système (toute l'application).</summary>
        System = Application,
        /// <summary>Partagé dans le contexte du domaine courant.</summary>
        Domain = Context,
        /// <summary>Partagé par tout l'exécutable.</summary>
        Executable = Application,
        /// <summary>Partagé par toute l'application.</summary>
        Applicative = Application,
        /// <summary>Partagé dans le contexte courant.</summary>
        Current = Context,
        Transient = Private,
        /// <summary>Partagé par le thread courant (le contexte d'application est propre au thread).</summary>
        Thread = Application,
        /// <summary>Partagé par toute l'application.</summary>
        Global = Application,
        /// <summary>Partagé dans la session (le contexte) courante.</summary>
        LocalSession = Context,
        /// <summary>Propre à l'instance qui le demande (jamais partagé avec un autre contexte).</summary>
        Instance = Private,
        /// <summary>Partagé par tout le conteneur de l'application.</summary>
        Container = Application,
        /// <summary>Partagé dans le contexte (le document) courant.</summary>
        Document = Context,
        Ruban = Context,
        GUISkin = Context,
        /// <summary>Partagé dans le contexte de l'objet qui le demande (callers' name).</summary>
        PerOwner = Context,
        /// <summary>Partagé dans la session (le contexte) courante.</summary>
        Session = Context,
        PerSession = Context,
        Dynamic = Context,
        /// <summary>Partagé dans le contexte de l'objet qui le demande.</summary>
        Object = Context,
        /// <summary>Partagé dans le contexte du module (l'écran) courant.</summary>
        Module = Context,
        ApplicationContext = Application,
        ApplicationInstance = Application,
        ApplicationSession = Context,
        Composer = Context,
        Dependency = Context,
        InstanceScope = Private,
        Manager = Context,
        Process = Application,
        Public = Application,
        UserControl = Context,
        UserView = Context,
        View = Context,
        ViewModel = Context,
        Workstation = Application,
        Assembly = Application,
        Singleton = Application,
        Control = Context,
        Execution = Application,
        Model = Context,
        ObjectContext = Context,
        OneTab = Context,
        PerView = Context,
        Service = Application,
        TaskForm = Context,
        UIClonable = Context,
        UIContext = Context,
        Workspace = Context,
        Group = Context,
        SingleByType = Context,
        New = Private,
        CreateNew = Private,
        TransientWithState = Private,
        PerContext = Context,
        OwnerModule = Context,
        InputView = Context,
    }
}
