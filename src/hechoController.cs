/*
 * Handles listing, viewing, creating, editing and deleting hecho records through one Entity
 * Framework context, and also inserts agresor records posted to Index. Every action works on the
 * shared db field, which is disposed with the controller. The Create and Edit actions fill four
 * dropdown lists in ViewBag before rendering, and they rebuild those lists whenever validation
 * fails. Deleting takes two requests: a GET that shows the record, then a POST that removes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Norvator.Models;

namespace Norvator.Controllers
{
    public class hechoController : Controller
    {
        /// <summary>
        /// Each controller instance gets its own context, which all actions share. Entities found
        /// through it stay tracked until Dispose releases it.
        /// </summary>
        private norvator_syladorEntities db = new norvator_syladorEntities();

        // GET: hecho
        public ActionResult Index()
        {
            List<agresor> agresor_list = db.agresor.ToList();
            // No value or text field names are given, so each item is shown by the agresor
            // object's ToString.
            ViewBag.agresor_list = new SelectList(agresor_list);

            // Every hecho row is loaded, with no filter or paging.
            return View(db.hecho.ToList());
        }

        // GET: hecho/Details/5
        public ActionResult Details(int? id)
        {
            // A request with no id, such as hecho/Details, gets 400. Find then looks up the
            // primary key, checking tracked entities first, and a missing row gives 404.
            if (id == null)
            {
                return new HttpStatusCodeResult(System.Net.HttpStatusCode.BadRequest);
            }
            hecho hecho = db.hecho.Find(id);
            if (hecho == null)
            {
                return HttpNotFound();
            }
            return View(hecho);
        }

        // GET: hecho/Create
        public ActionResult Create()
        {
            // Each ViewBag key matches a hecho property, so the view's dropdown helpers bind the
            // choice to that field. The value is the key column and the text is the second name,
            // so an agresor is shown by sexo and a consentimiento by its own id.
            ViewBag.id_agresor = new SelectList(db.agresor, "id_agresor", "sexo");
            ViewBag.atencion_integral = new SelectList(db.atencion_integral, "id_atencion_integral", "nombre");
            ViewBag.id_consentimiento_inf = new SelectList(db.consentimiento_inf, "id_consentimiento", "id_consentimiento");
            ViewBag.id_victima = new SelectList(db.victima, "id_victima", "sexo");
            return View();
        }

        // POST: hecho/Create
        // Para protegerse de ataques de publicación excesiva, habilite las propiedades específicas a las que desea enlazarse. Para obtener 
        // más detalles, vea https://go.microsoft.com/fwlink/?LinkId=317598.
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create([Bind(Include = "id_hecho,id_victima,id_agresor,fecha_notificacion,fecha_ocurrencia,tipo_violencia,escenario,descripcion,consumo_de,anamnesis,desicion_admin,mecanismo_agresion,consentimiento_inf,id_consentimiento_inf,atencion_integral")] hecho hecho)
        {
            // Only the fields named in Bind are copied from the form, and any others keep their
            // defaults. A valid record is inserted and the user is redirected, so refreshing the
            // page does not post it again.
            if (ModelState.IsValid)
            {
                db.hecho.Add(hecho);
                db.SaveChanges();
                return RedirectToAction("Index");
            }

            // ViewBag does not survive between requests, so the lists are built again here with
            // the posted values preselected.
            ViewBag.id_agresor = new SelectList(db.agresor, "id_agresor", "sexo", hecho.id_agresor);
            ViewBag.atencion_integral = new SelectList(db.atencion_integral, "id_atencion_integral", "nombre", hecho.atencion_integral);
            ViewBag.id_consentimiento_inf = new SelectList(db.consentimiento_inf, "id_consentimiento", "id_consentimiento", hecho.id_consentimiento_inf);
            ViewBag.id_victima = new SelectList(db.victima, "id_victima", "sexo", hecho.id_victima);
            return View(hecho);
        }

        // GET: hecho/Edit/5
        public ActionResult Edit(int? id)
        {
            if (id == null)
            {
                return new HttpStatusCodeResult(System.Net.HttpStatusCode.BadRequest);
            }
            hecho hecho = db.hecho.Find(id);
            if (hecho == null)
            {
                return HttpNotFound();
            }
            ViewBag.id_agresor = new SelectList(db.agresor, "id_agresor", "sexo", hecho.id_agresor);
            ViewBag.atencion_integral = new SelectList(db.atencion_integral, "id_atencion_integral", "nombre", hecho.atencion_integral);
            ViewBag.id_consentimiento_inf = new SelectList(db.consentimiento_inf, "id_consentimiento", "id_consentimiento", hecho.id_consentimiento_inf);
            ViewBag.id_victima = new SelectList(db.victima, "id_victima", "sexo", hecho.id_victima);
            return View(hecho);
        }

        // POST: hecho/Edit/5
        // Para protegerse de ataques de publicación excesiva, habilite las propiedades específicas a las que desea enlazarse. Para obtener 
        // más detalles, vea https://go.microsoft.com/fwlink/?LinkId=317598.
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Edit([Bind(Include = "id_hecho,id_victima,id_agresor,fecha_notificacion,fecha_ocurrencia,tipo_violencia,escenario,descripcion,consumo_de,anamnesis,desicion_admin,mecanismo_agresion,consentimiento_inf,id_consentimiento_inf,atencion_integral")] hecho hecho)
        {
            if (ModelState.IsValid)
            {
                // Marking the whole entity Modified makes SaveChanges update every mapped column
                // from the bound object, keyed by id_hecho. If no row has that id, no row is
                // affected and Entity Framework throws.
                db.Entry(hecho).State = EntityState.Modified;
                db.SaveChanges();
                return RedirectToAction("Index");
            }
            ViewBag.id_agresor = new SelectList(db.agresor, "id_agresor", "sexo", hecho.id_agresor);
            ViewBag.atencion_integral = new SelectList(db.atencion_integral, "id_atencion_integral", "nombre", hecho.atencion_integral);
            ViewBag.id_consentimiento_inf = new SelectList(db.consentimiento_inf, "id_consentimiento", "id_consentimiento", hecho.id_consentimiento_inf);
            ViewBag.id_victima = new SelectList(db.victima, "id_victima", "sexo", hecho.id_victima);
            return View(hecho);
        }

        // GET: hecho/Delete/5
        public ActionResult Delete(int? id)
        {
            // This GET only shows the record; nothing is removed until the confirming POST.
            if (id == null)
            {
                return new HttpStatusCodeResult(System.Net.HttpStatusCode.BadRequest);
            }
            hecho hecho = db.hecho.Find(id);
            if (hecho == null)
            {
                return HttpNotFound();
            }
            return View(hecho);
        }

        // POST: hecho/Delete/5
        [HttpPost, ActionName("Delete")]
        [ValidateAntiForgeryToken]
        public ActionResult DeleteConfirmed(int id)
        {
            // The ActionName attribute routes a POST to hecho/Delete/5 here. The record is looked
            // up again, so a row removed in the meantime gives 404.
            hecho hecho = db.hecho.Find(id);
            if (hecho == null)
            {
                return HttpNotFound();
            }
            db.hecho.Remove(hecho);
            db.SaveChanges();
            return RedirectToAction("Index");
        }

        protected override void Dispose(bool disposing)
        {
            // The context is released only on managed disposal, before the base controller cleans
            // up.
            if (disposing)
            {
                db.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A POST to Index builds a new agresor from the view model, saves it and redirects to the
        /// GET Index.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Index(agresorviewmodel agre)
        {

            {

                try
                {
                    List<agresor> agresor_list = db.agresor.ToList();
                    ViewBag.agresor_list = new SelectList(agresor_list);

                    // Six fields are copied one by one. Any other agresor property keeps its
                    // default value.
                    agresor agr = new agresor();
                    agr.sexo = agre.sexo;
                    agr.agresor_familiar = agre.agresor_familiar;
                    agr.identidad_conocida = agre.identidad_conocida;
                    agr.edad_calculada = agre.edad_calculada;
                    agr.vinculo_sylador = agre.vinculo_sylador;
                    agr.descripcion = agre.descripcion;

                    db.agresor.Add(agr);
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
                catch
                {

                    // The bare throw passes errors from SaveChanges on with their original stack
                    // trace.
                    throw;
                }


            }



        }
    }
}
