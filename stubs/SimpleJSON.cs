// Stands in for SimpleJSON, a JSON library no registry here serves: LocalTranslate imports its namespace and calls nothing of it.
namespace SimpleJSON {
	class Namespace { }
}
