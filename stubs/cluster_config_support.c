/*
 * Stand-in (stubs/) for the Garladex support DLL avhypervvss_cluster_config_support.dll, which
 * installs and removes the agents across the cluster's nodes on Windows. Here each of its
 * eleven functions appends one line, its name and its arguments, to the report
 * GarladexClusterConfiguration.log in the var folder beside the bin folder, and returns true
 * (false when it cannot write that report).
 * Built with gcc by stubs.targets; strings arrive as UTF-16 (LPWStr), bools as 4-byte BOOL.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <libgen.h>
#include <limits.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

typedef const uint16_t *wstr;

static void put_wstr(FILE *f, wstr s)
{
    if (s == NULL) {
        fputs("(null)", f);
        return;
    }
    for (; *s; s++) {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) {
            c = 0x10000 + ((c - 0xD800) << 10) + (*++s - 0xDC00);
        }
        if (c == '\n') {
            fputs("\\n", f);
        } else if (c < 0x80) {
            fputc((int)c, f);
        } else if (c < 0x800) {
            fputc(0xC0 | (c >> 6), f);
            fputc(0x80 | (c & 0x3F), f);
        } else if (c < 0x10000) {
            fputc(0xE0 | (c >> 12), f);
            fputc(0x80 | ((c >> 6) & 0x3F), f);
            fputc(0x80 | (c & 0x3F), f);
        } else {
            fputc(0xF0 | (c >> 18), f);
            fputc(0x80 | ((c >> 12) & 0x3F), f);
            fputc(0x80 | ((c >> 6) & 0x3F), f);
            fputc(0x80 | (c & 0x3F), f);
        }
    }
}

/* kinds: 'n' a node count followed by its node array, 's' a string, 'b' a bool */
static int report(const char *name, const char *kinds, ...)
{
    Dl_info info;
    char dll[PATH_MAX], path[PATH_MAX + 64];
    if (!dladdr((void *)report, &info) || realpath(info.dli_fname, dll) == NULL) {
        return 0;
    }
    snprintf(path, sizeof path, "%s/../var", dirname(dll));
    mkdir(path, 0755);
    strcat(path, "/GarladexClusterConfiguration.log");
    FILE *f = fopen(path, "a");
    if (f == NULL) {
        return 0;
    }

    va_list args;
    va_start(args, kinds);
    fprintf(f, "%s(", name);
    for (const char *k = kinds; *k; k++) {
        if (k != kinds) {
            fputs(", ", f);
        }
        if (*k == 'n') {
            int count = va_arg(args, int);
            wstr *nodes = va_arg(args, wstr *);
            fprintf(f, "%d, [", count);
            for (int i = 0; i < count; i++) {
                fputs(i ? ", " : "", f);
                put_wstr(f, nodes[i]);
            }
            fputc(']', f);
        } else if (*k == 's') {
            put_wstr(f, va_arg(args, wstr));
        } else {
            fputs(va_arg(args, int) ? "true" : "false", f);
        }
    }
    va_end(args);
    fputs(")\n", f);
    fclose(f);
    return 1;
}

int install_hyperv_agents(int n, wstr *nodes, wstr cluster_name, wstr cmdpath, wstr vardir,
                          wstr servicename, wstr servicedisplayname, wstr servicedescription,
                          wstr group, wstr agent_resource, wstr network_nodename,
                          wstr network_resource, wstr ip_address, wstr ip_address_resource,
                          wstr clusternetworkname, wstr netmask, wstr agent_parameters,
                          wstr plugin_parameters, int activate)
{
    return report("install_hyperv_agents", "nssssssssssssssssb", n, nodes, cluster_name, cmdpath,
                  vardir, servicename, servicedisplayname, servicedescription, group,
                  agent_resource, network_nodename, network_resource, ip_address,
                  ip_address_resource, clusternetworkname, netmask, agent_parameters,
                  plugin_parameters, activate);
}

int add_hyperv_agents(int n, wstr *nodes, wstr pin_include)
{
    return report("add_hyperv_agents", "ns", n, nodes, pin_include);
}

int uninstall_hyperv_agents(int n, wstr *nodes, wstr pin_include)
{
    return report("uninstall_hyperv_agents", "ns", n, nodes, pin_include);
}

int install_agent_service_on_nodes(int n, wstr *nodes, wstr name, wstr display_name, wstr description)
{
    return report("install_agent_service_on_nodes", "nsss", n, nodes, name, display_name, description);
}

int create_cluster_group_network_resource(wstr group, wstr agent_resource, wstr network_nodename,
                                          wstr network_resource, wstr ip_address,
                                          wstr ip_address_resource, wstr clusternetworkname,
                                          wstr netmask)
{
    return report("create_cluster_group_network_resource", "ssssssss", group, agent_resource,
                  network_nodename, network_resource, ip_address, ip_address_resource,
                  clusternetworkname, netmask);
}

int create_agent_resource_in_group(wstr group, wstr agent_resource, wstr servicename,
                                   wstr network_resource, wstr agent_parameters)
{
    return report("create_agent_resource_in_group", "sssss", group, agent_resource, servicename,
                  network_resource, agent_parameters);
}

int start_backup_agent(wstr agent_resource)
{
    return report("start_backup_agent", "s", agent_resource);
}

int check_registration(wstr vardir)
{
    return report("check_registration", "s", vardir);
}

int delete_agent_service_on_nodes(int n, wstr *nodes, wstr name)
{
    return report("delete_agent_service_on_nodes", "ns", n, nodes, name);
}

int delete_cluster_resource(wstr resource_name)
{
    return report("delete_cluster_resource", "s", resource_name);
}

int delete_cluster_group(wstr group_name)
{
    return report("delete_cluster_group", "s", group_name);
}
