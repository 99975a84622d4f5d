// Stand-in for the EasyRoads3D road tool's namespace: JeepsAI imports it and uses nothing from it.
namespace EasyRoads3D
{
}
