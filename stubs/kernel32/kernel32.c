/*
 * REEMPLAZO de las funciones de kernel32.dll (Windows) que CAPATAZ llama y que Mono no tiene:
 * las de archivos INI (GetPrivateProfile*, WritePrivateProfile*) e IsWow64Process.
 * Lee y escribe los archivos INI como Windows: secciones y claves sin distinguir mayúsculas, valor por
 * defecto, borrar una clave (valor NULL) o una sección (clave NULL), listas separadas por '\0'.
 * La compila el build (gcc) como libkernel32.so; Mono la encuentra por el dllmap de Capataz.dll.config.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct { char **lineas; int cantidad; } Ini;

/* Windows acepta '\' como separador de carpetas: aquí es '/'. */
static char *ruta(const char *archivo)
{
    char *r = strdup(archivo), *p;
    for (p = r; *p; p++) if (*p == '\\') *p = '/';
    return r;
}

static char *recorta(char *s)
{
    char *fin;
    while (isspace((unsigned char)*s)) s++;
    fin = s + strlen(s);
    while (fin > s && isspace((unsigned char)fin[-1])) *--fin = '\0';
    return s;
}

static void agrega(Ini *ini, int pos, const char *linea)
{
    ini->lineas = realloc(ini->lineas, sizeof(char *) * (ini->cantidad + 1));
    memmove(ini->lineas + pos + 1, ini->lineas + pos, sizeof(char *) * (ini->cantidad - pos));
    ini->lineas[pos] = strdup(linea);
    ini->cantidad++;
}

static void quita(Ini *ini, int pos)
{
    free(ini->lineas[pos]);
    memmove(ini->lineas + pos, ini->lineas + pos + 1, sizeof(char *) * (ini->cantidad - pos - 1));
    ini->cantidad--;
}

static void lee(Ini *ini, const char *archivo)
{
    char buf[65536], *r = ruta(archivo);
    FILE *f = fopen(r, "rb");
    ini->lineas = NULL; ini->cantidad = 0;
    free(r);
    if (!f) return;
    while (fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = '\0';
        agrega(ini, ini->cantidad, buf);
    }
    fclose(f);
}

static int graba(Ini *ini, const char *archivo)
{
    char *r = ruta(archivo);
    FILE *f = fopen(r, "wb");
    int i;
    free(r);
    if (!f) return 0;
    for (i = 0; i < ini->cantidad; i++) fprintf(f, "%s\r\n", ini->lineas[i]);
    fclose(f);
    return 1;
}

static void libera(Ini *ini)
{
    int i;
    for (i = 0; i < ini->cantidad; i++) free(ini->lineas[i]);
    free(ini->lineas);
}

/* Nombre de la sección si la línea es "[seccion]", en nombre. */
static int es_seccion(const char *linea, char *nombre, size_t tam)
{
    char tmp[65536], *s, *fin;
    strncpy(tmp, linea, sizeof tmp - 1); tmp[sizeof tmp - 1] = '\0';
    s = recorta(tmp);
    if (*s != '[' || !(fin = strchr(s, ']'))) return 0;
    *fin = '\0';
    snprintf(nombre, tam, "%s", recorta(s + 1));
    return 1;
}

/* Clave y valor si la línea es "clave=valor". */
static int es_clave(const char *linea, char *clave, size_t tc, char *valor, size_t tv)
{
    char tmp[65536], *s, *igual, *v;
    size_t n;
    strncpy(tmp, linea, sizeof tmp - 1); tmp[sizeof tmp - 1] = '\0';
    s = recorta(tmp);
    if (*s == ';' || *s == '[' || !(igual = strchr(s, '='))) return 0;
    *igual = '\0';
    snprintf(clave, tc, "%s", recorta(s));
    v = recorta(igual + 1);
    n = strlen(v);
    if (n >= 2 && ((v[0] == '"' && v[n - 1] == '"') || (v[0] == '\'' && v[n - 1] == '\''))) { v[n - 1] = '\0'; v++; }
    snprintf(valor, tv, "%s", v);
    return 1;
}

/* Línea de la sección (-1 si no está) y, en fin, la línea donde termina. */
static int busca_seccion(Ini *ini, const char *seccion, int *fin)
{
    char nombre[1024];
    int i, j;
    for (i = 0; i < ini->cantidad; i++)
        if (es_seccion(ini->lineas[i], nombre, sizeof nombre) && strcasecmp(nombre, seccion) == 0) {
            for (j = i + 1; j < ini->cantidad && !es_seccion(ini->lineas[j], nombre, sizeof nombre); j++) ;
            *fin = j;
            return i;
        }
    return -1;
}

static int busca_clave(Ini *ini, int desde, int hasta, const char *clave, char *valor, size_t tv)
{
    char c[1024];
    int i;
    for (i = desde; i < hasta; i++)
        if (es_clave(ini->lineas[i], c, sizeof c, valor, tv) && strcasecmp(c, clave) == 0) return i;
    return -1;
}

/* Copia una lista de textos separados por '\0', terminada en otro '\0', como lo hace Windows. */
static int copia_lista(char *destino, int tam, char **items, int cantidad)
{
    int usado = 0, i;
    if (tam < 2) { if (tam == 1) destino[0] = '\0'; return 0; }
    for (i = 0; i < cantidad; i++) {
        int largo = (int)strlen(items[i]);
        if (usado + largo + 1 > tam - 1) {
            int cabe = tam - 2 - usado;
            if (cabe > 0) { memcpy(destino + usado, items[i], cabe); usado += cabe; }
            destino[usado++] = '\0';
            destino[usado] = '\0';
            return tam - 2;
        }
        memcpy(destino + usado, items[i], largo + 1);
        usado += largo + 1;
    }
    destino[usado] = '\0';
    return usado > 0 ? usado : 0;
}

static int copia_texto(char *destino, int tam, const char *texto)
{
    int largo = (int)strlen(texto);
    if (tam <= 0) return 0;
    if (largo > tam - 1) largo = tam - 1;
    memcpy(destino, texto, largo);
    destino[largo] = '\0';
    return largo;
}

int GetPrivateProfileStringA(const char *seccion, const char *clave, const char *defecto,
                             char *destino, int tam, const char *archivo)
{
    Ini ini;
    char valor[65536], nombre[1024], c[1024];
    char **items = NULL;
    int cantidad = 0, i, ini_sec, fin, res;
    char def[65536];
    snprintf(def, sizeof def, "%s", defecto ? defecto : "");
    lee(&ini, archivo);
    if (seccion == NULL) {
        for (i = 0; i < ini.cantidad; i++)
            if (es_seccion(ini.lineas[i], nombre, sizeof nombre)) {
                items = realloc(items, sizeof(char *) * (cantidad + 1));
                items[cantidad++] = strdup(nombre);
            }
        res = copia_lista(destino, tam, items, cantidad);
    } else if ((ini_sec = busca_seccion(&ini, seccion, &fin)) >= 0 && clave == NULL) {
        for (i = ini_sec + 1; i < fin; i++)
            if (es_clave(ini.lineas[i], c, sizeof c, valor, sizeof valor)) {
                items = realloc(items, sizeof(char *) * (cantidad + 1));
                items[cantidad++] = strdup(c);
            }
        res = copia_lista(destino, tam, items, cantidad);
    } else if (ini_sec >= 0 && busca_clave(&ini, ini_sec + 1, fin, clave, valor, sizeof valor) >= 0) {
        res = copia_texto(destino, tam, valor);
    } else {
        res = copia_texto(destino, tam, recorta(def));
    }
    for (i = 0; i < cantidad; i++) free(items[i]);
    free(items);
    libera(&ini);
    return res;
}

int GetPrivateProfileInt(const char *seccion, const char *clave, int defecto, const char *archivo)
{
    char valor[65536];
    if (GetPrivateProfileStringA(seccion, clave, "", valor, sizeof valor, archivo) == 0) return defecto;
    return (int)strtol(valor, NULL, 10);
}

int GetPrivateProfileSection(const char *seccion, char *destino, int tam, const char *archivo)
{
    Ini ini;
    char valor[65536], c[1024];
    char **items = NULL;
    int cantidad = 0, i, ini_sec, fin, res;
    lee(&ini, archivo);
    if ((ini_sec = busca_seccion(&ini, seccion, &fin)) >= 0)
        for (i = ini_sec + 1; i < fin; i++)
            if (es_clave(ini.lineas[i], c, sizeof c, valor, sizeof valor)) {
                items = realloc(items, sizeof(char *) * (cantidad + 1));
                items[cantidad] = malloc(strlen(c) + strlen(valor) + 2);
                sprintf(items[cantidad++], "%s=%s", c, valor);
            }
    res = copia_lista(destino, tam, items, cantidad);
    for (i = 0; i < cantidad; i++) free(items[i]);
    free(items);
    libera(&ini);
    return res;
}

int GetPrivateProfileSectionNamesA(char *destino, int tam, const char *archivo)
{
    return GetPrivateProfileStringA(NULL, NULL, "", destino, tam, archivo);
}

int WritePrivateProfileStringA(const char *seccion, const char *clave, const char *valor, const char *archivo)
{
    Ini ini;
    char v[65536], linea[70000];
    int ini_sec, fin, pos, res;
    if (seccion == NULL) return 0;
    lee(&ini, archivo);
    ini_sec = busca_seccion(&ini, seccion, &fin);
    if (clave == NULL) {
        if (ini_sec >= 0) while (fin-- > ini_sec) quita(&ini, ini_sec);
    } else if (valor == NULL) {
        if (ini_sec >= 0 && (pos = busca_clave(&ini, ini_sec + 1, fin, clave, v, sizeof v)) >= 0) quita(&ini, pos);
    } else {
        snprintf(linea, sizeof linea, "%s=%s", clave, valor);
        if (ini_sec < 0) {
            snprintf(v, sizeof v, "[%s]", seccion);
            agrega(&ini, ini.cantidad, v);
            agrega(&ini, ini.cantidad, linea);
        } else if ((pos = busca_clave(&ini, ini_sec + 1, fin, clave, v, sizeof v)) >= 0) {
            free(ini.lineas[pos]);
            ini.lineas[pos] = strdup(linea);
        } else {
            /* después de la última línea con texto de la sección */
            for (pos = fin; pos > ini_sec + 1 && recorta(strcpy(v, ini.lineas[pos - 1]))[0] == '\0'; pos--) ;
            agrega(&ini, pos, linea);
        }
    }
    res = graba(&ini, archivo);
    libera(&ini);
    return res;
}

/* Reemplaza la sección por las claves "clave=valor\0clave=valor\0\0"; con NULL la borra. */
int WritePrivateProfileSectionA(const char *seccion, const char *claves, const char *archivo)
{
    const char *p;
    char c[1024], v[65536];
    if (!WritePrivateProfileStringA(seccion, NULL, NULL, archivo)) return 0;
    if (claves == NULL) return 1;
    for (p = claves; *p; p += strlen(p) + 1)
        if (es_clave(p, c, sizeof c, v, sizeof v) && !WritePrivateProfileStringA(seccion, c, v, archivo)) return 0;
    return 1;
}

/* En Linux no hay WOW64: ningún proceso es de 32 bits emulado en Windows de 64. */
int IsWow64Process(void *proceso, int *wow64)
{
    (void)proceso;
    *wow64 = 0;
    return 1;
}
