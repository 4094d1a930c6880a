/*
 * Shared contract: Publishing runs a job and CloseAutoCadApplication releases the host
 * application.
 */
namespace Ixsato.AutoCadPublisher.Interfaces
{
	public interface IAutoCadPublisher
	{
		void Publishing();
		void CloseAutoCadApplication();
	}
}
