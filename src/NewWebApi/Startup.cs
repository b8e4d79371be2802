using GraphiQl;
using GraphQL.NewtonsoftJson;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;

namespace NewWebApi
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        // This method gets called by the runtime. Use this method to add services to the container.
        public void ConfigureServices(IServiceCollection services)
        {
            // UseMvc below requires endpoint routing to be turned off.
            services.AddMvc(options => options.EnableEndpointRouting = false).SetCompatibilityVersion(CompatibilityVersion.Version_2_2)
            .AddNewtonsoftJson(options=>
                {
                    // Book.Author and Author.Books reference each other; without this setting,
                    // serialization would loop forever.
                    options.SerializerSettings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
                    // Makes Ok(result) in GraphQLController write the standard GraphQL data/errors
                    // response shape.
                    options.SerializerSettings.Converters.Add(new ExecutionResultJsonConverter());
                })
            ;
        }

        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure(IApplicationBuilder app, IHostingEnvironment env)
        {
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            else
            {
                // HSTS is sent only outside development, so local HTTP testing keeps working.
                app.UseHsts();
            }

            app.UseHttpsRedirection();
            // Added before UseMvc so the GraphiQL explorer page is served ahead of the MVC routes.
            app.UseGraphiQl();

            app.UseMvc();
        }
    }
}
