/*
 * xUnit tests of hechoController's list, create, edit and delete actions against a SQLite file.
 * xUnit builds a new instance per test, so the constructor rebuilds the database for each one. It
 * seeds one hecho (id_victima 2) and one agresor (sexo M), and the tests assume these get id 1 and
 * the next inserted row gets id 2.
 */
using System;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using Norvator.Controllers;
using Norvator.Models;
using Xunit;

public class hechoControllerTests
{
    norvator_syladorEntities db = new norvator_syladorEntities();
    hechoController controller = new hechoController();

    public hechoControllerTests()
    {
        // File.Delete does nothing when the file is absent, so a first run works.
        File.Delete("norvator.db");
        // The schema path is relative to the test run's working directory.
        db.Database.ExecuteSqlCommand(File.ReadAllText("../../../../src/App_Data/schema.sql")
            + "INSERT INTO hecho (id_victima, fecha_ocurrencia) VALUES (2, '2026-03-04'); INSERT INTO agresor (sexo) VALUES ('M');");
    }

    [Fact]
    public void Index_lists_hechos_and_agresores()
    {
        ViewResult result = (ViewResult)controller.Index();
        Assert.Single((System.Collections.IEnumerable)result.Model);
        Assert.Equal("M", ((SelectList)result.ViewData["agresor_list"]).Items.Cast<agresor>().Single().sexo);
    }

    [Fact]
    public void Index_post_registers_agresor()
    {
        controller.Index(new agresorviewmodel { agresor_familiar = true });
        // Calling the action directly skips MVC filters, so the anti-forgery attribute can only be
        // checked by reflection.
        Assert.True(new Func<agresorviewmodel, ActionResult>(controller.Index).Method.IsDefined(typeof(ValidateAntiForgeryTokenAttribute), false));
        Assert.True(db.agresor.Find(2).agresor_familiar);
    }

    [Fact]
    public void Details_shows_hecho()
    {
        Assert.Equal(new DateTime(2026, 3, 4), ((hecho)((ViewResult)controller.Details(1)).Model).fecha_ocurrencia);
    }

    [Fact]
    public void Create_fills_dropdowns_and_saves()
    {
        ViewDataDictionary form = ((ViewResult)controller.Create()).ViewData;
        // Sums the options across the four dropdowns rather than checking each list.
        Assert.Equal(6, new[] { "id_victima", "id_agresor", "id_consentimiento_inf", "atencion_integral" }.Sum(name => ((SelectList)form[name]).Count()));
        Assert.IsType<RedirectToRouteResult>(controller.Create(new hecho { atencion_integral = 2 }));
        Assert.Equal(2, db.hecho.Find(2).atencion_integral);
    }

    [Fact]
    public void Edit_saves_change()
    {
        Assert.IsType<ViewResult>(controller.Edit(1));
        Assert.IsType<RedirectToRouteResult>(new hechoController().Edit(new hecho { id_hecho = 1, escenario = "casa" }));
        Assert.Equal("casa", db.hecho.Find(1).escenario);
    }

    [Fact]
    public void Delete_confirms_then_deletes()
    {
        Assert.IsType<ViewResult>(controller.Delete(1));
        Assert.IsType<RedirectToRouteResult>(controller.DeleteConfirmed(1));
        // The seeded hecho was the only one, so the table must now be empty.
        Assert.Empty(db.hecho);
    }

    [Fact]
    public void Missing_id_is_400_and_unknown_id_404()
    {
        foreach (Func<int?, ActionResult> action in new Func<int?, ActionResult>[] { controller.Details, controller.Edit, controller.Delete })
        {
            // The cast throws if a view comes back instead of a status code, failing the test; 9
            // is an id that was never seeded.
            Assert.Equal(400, ((HttpStatusCodeResult)action(null)).StatusCode);
            Assert.Equal(404, ((HttpStatusCodeResult)action(9)).StatusCode);
        }
    }

    [Fact]
    public void Invalid_form_returns_view_without_saving()
    {
        // Any model error makes ModelState invalid, so both POST actions must return the form
        // again.
        controller.ModelState.AddModelError("", "");
        Assert.IsType<ViewResult>(controller.Create(new hecho()));
        Assert.IsType<ViewResult>(controller.Edit(new hecho { id_hecho = 1 }));
        // Exactly one row with the seeded id_victima proves neither Create nor Edit wrote
        // anything.
        Assert.Equal(2, db.hecho.Single().id_victima);
    }
}
