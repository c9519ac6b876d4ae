using Xunit;

namespace consumo_masivo_2019.Tests
{
    public class InicioTests
    {
        [Fact]
        public void PrimerIngreso_ImportaYAbreElCronograma()
        {
            using (var t = new Telefono())
            {
                var p = t.Ingresar("1234");
                Assert.Contains("=== CronogramaActivity", p);
                Assert.Contains("lblMaestro=\"1001\"", p);
                Assert.DoesNotContain("LoginActivity", p);
            }
        }
    }
}
