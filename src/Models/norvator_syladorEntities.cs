/*
 * Defines the Entity Framework context and the entity classes it maps to tables. With pluralizing
 * turned off, each DbSet name is also its table name. hecho points at the other records only
 * through nullable integer ids, with no navigation properties, so related rows must be looked up
 * separately.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace Norvator.Models
{
    public class norvator_syladorEntities : DbContext
    {
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Without this, EF would look for pluralized table names instead of the singular class
            // names.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
        }

        public DbSet<agresor> agresor { get; set; }
        public DbSet<hecho> hecho { get; set; }
        public DbSet<atencion_integral> atencion_integral { get; set; }
        public DbSet<consentimiento_inf> consentimiento_inf { get; set; }
        public DbSet<victima> victima { get; set; }
    }

    public class hecho
    {
        /// <summary>
        /// EF's key convention only recognizes a property named Id or the type name plus Id, and
        /// id_hecho matches neither, so the key must be marked.
        /// </summary>
        [Key]
        public int id_hecho { get; set; }
        public int? id_victima { get; set; }
        public int? id_agresor { get; set; }
        public DateTime? fecha_notificacion { get; set; }
        public DateTime? fecha_ocurrencia { get; set; }
        public string tipo_violencia { get; set; }
        public string escenario { get; set; }
        public string descripcion { get; set; }
        public string consumo_de { get; set; }
        public string anamnesis { get; set; }
        public string desicion_admin { get; set; }
        public string mecanismo_agresion { get; set; }
        /// <summary>
        /// The flag and the id on the next line are separate columns; nothing here keeps them
        /// consistent.
        /// </summary>
        public bool? consentimiento_inf { get; set; }
        public int? id_consentimiento_inf { get; set; }
        /// <summary>
        /// Despite its name, this holds an integer id, not an atencion_integral entity.
        /// </summary>
        public int? atencion_integral { get; set; }
    }

    public class agresorviewmodel
    {
        public string sexo { get; set; }
        public bool? agresor_familiar { get; set; }
        public bool? identidad_conocida { get; set; }
        public int? edad_calculada { get; set; }
        public string vinculo_sylador { get; set; }
        public string descripcion { get; set; }
    }

    /// <summary>
    /// Inherits all data fields from the view model and adds only the key, so a posted
    /// agresorviewmodel carries no id.
    /// </summary>
    public class agresor : agresorviewmodel
    {
        [Key]
        public int id_agresor { get; set; }
    }

    public class victima
    {
        [Key]
        public int id_victima { get; set; }
        public string sexo { get; set; }
    }

    public class atencion_integral
    {
        [Key]
        public int id_atencion_integral { get; set; }
        public string nombre { get; set; }
    }

    public class consentimiento_inf
    {
        [Key]
        public int id_consentimiento { get; set; }
    }
}
