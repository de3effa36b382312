using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using TalnoFen.Services;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using TalnoFen.Repositories;
using TalnoFen.Mappers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Builder;
using Microsoft.OpenApi;

namespace TalnoFen
{
    public class Program
    {
        public static void Main(string[] args)
        {
            CreateWebHostBuilder(args).Build().Run();
        }

        public static IWebHostBuilder CreateWebHostBuilder(string[] args) =>
            WebHost.CreateDefaultBuilder(args)
                .UseStartup<Startup>();
    }

    /// <summary>
    /// Classe pour la configuration de l'application
    /// </summary>
    public class Startup
    {
        /// <summary>
        /// Name of the CORS policy
        /// </summary>
        private const string CorsPolicy = "AllowSpecificOrigin";

        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        /// <summary>
        /// Propriété de configuration de l'anplication
        /// </summary>
        public IConfiguration Configuration { get; }

        // This method gets called by the runtime. Use this method to add services to the container.
        public void ConfigureServices(IServiceCollection services)
        {
            //Initialize services
            services.AddSingleton<ITemplateService, TemplateService>();
            // Singletons share one instance across all requests, so these types must not hold
            // per-request state.
            services.AddSingleton<IDocumentService, DocumentService>();
            services.AddSingleton<IQuickButtonService, QuickButtonService>();
            services.AddSingleton<IMenuService, MenuService>();
            services.AddSingleton<IPropertiesService, PropertiesService>();

            //Initialize repository
            services.AddSingleton<IDocumentRepository, DocumentRepository>();
            services.AddSingleton<ITemplateRepository, TemplateRepository>();
            services.AddSingleton<IQuickButtonRepository, QuickButtonRepository>();
            services.AddSingleton<IMenuRepository, MenuRepository>();
            services.AddSingleton<IPropertiesRepository, PropertiesRepository>();

            //Initialize mappers
            services.AddSingleton<ICommonMapper, CommonMapper>();
            services.AddSingleton<IPaggingMapper, PaggingMapper>();
            services.AddSingleton<ITemplateMapper, TemplateMapper>();
            services.AddSingleton<IDocumentMapper, DocumentMapper>();
            services.AddSingleton<IQuickButtonMapper, QuickButtonMapper>();
            services.AddSingleton<IMenuMapper, MenuMapper>();

            services.AddMvc().SetCompatibilityVersion(CompatibilityVersion.Version_2_2).AddNewtonsoftJson();

            services.Configure<MvcOptions>(options =>
            {
                // app.UseMvc() needs the pre-endpoint routing of MVC.
                options.EnableEndpointRouting = false;
            });

            //Initialize cors policy
            services.AddCors(options => {
                // The named policy is registered for controllers that ask for it by this name.
                options.AddPolicy(CorsPolicy,
                    builder => {
                        // Exposing Accept-Ranges lets browser scripts on other origins read that
                        // response header, which browsers otherwise hide.
                        builder.WithOrigins("*")
                        .AllowAnyHeader()
                        .AllowAnyMethod()
                        .WithExposedHeaders("Accept-Ranges");
                    });
            });

            //Initialize Swagger to be a help API
            services.AddSwaggerGen(c =>
            {
                c.SwaggerDoc("v1", new OpenApiInfo
                {
                    Version = "v1",
                    Title = "TALNOFEN",
                    Description = "TALNOFEN"
                });
                // Reads the Swashbuckle annotation attributes on controllers into the generated
                // documentation.
                c.EnableAnnotations();
            });
            services.AddSwaggerGenNewtonsoftSupport();

        }

        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure(IApplicationBuilder app, IHostingEnvironment env)
        {
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }

            // Order matters here: CORS runs before Swagger and MVC so that their responses also
            // carry the CORS headers.
            app.UseCors(builder =>
                builder.WithOrigins("*")
                    .AllowAnyOrigin()
                    .AllowAnyHeader()
                    .AllowAnyMethod()
            );

            app.UseSwagger();

            app.UseSwaggerUI(c =>
            {
                // This path must use the document name "v1" registered in SwaggerDoc, or the UI
                // finds no document.
                c.SwaggerEndpoint("/swagger/v1/swagger.json", "TALNOFEN");
            });

            // MVC comes last so the middleware above sees every request first.
            app.UseMvc();
        }
    }

}
