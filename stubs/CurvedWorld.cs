// Stand-in for the curved-world shader asset, a renderer: UIManager only imports its namespace.
namespace VacuumShaders.CurvedWorld {
}
